// The start: plays the Unity engine's part with the game's scene and the input's commands (README).
using System;
using System.Globalization;
using UnityEngine;

public static class Example {
	public static GameObject ball, monster;
	public static CanvasGroup cover;
	static Animator catAnimator;
	static GameState shownState;

	public static void Main() {
		foreach (GameEvent gameEvent in Enum.GetValues(typeof(GameEvent))) {
			EventManager.subscribe(gameEvent, () => Console.WriteLine("event: " + gameEvent));
		}
		BuildScene();
		for (string line; (line = Console.ReadLine()) != null;) Play(line);
	}

	public static void BuildScene() {
		PlayerLoop.Clear();
		GameObject game = new GameObject("game");
		Animator gameAnimator = game.AddComponent<Animator>();
		for (GameState state = GameState.ShowBaner; state <= GameState.GotMilk; state++) {
			StateMachineBehaviour trigger = new GameStateTrigger { gameState = state };
			gameAnimator.states.Add(state == GameState.Opening ? new[] { trigger, new GameEventTrigger { gameEvent = GameEvent.StartGame } } : new[] { trigger });
		}
		cover = game.AddComponent<CanvasGroup>();
		game.AddComponent<GameController>().cover = cover;

		GameObject view = new GameObject("camera") { tag = "MainCamera" };
		view.AddComponent<Camera>();
		view.transform.position = new Vector3(0, 0, -5);

		ball = Body("ball", new Vector3(0, .5f, 0), .5f, 4);
		ball.layer = 8;
		ball.AddComponent<AudioSource>();

		GameObject cat = new GameObject("cat");
		cat.transform.position = new Vector3(0, .5f, 1);
		catAnimator = cat.AddComponent<Animator>();
		catAnimator.states.Add(new StateMachineBehaviour[0]);
		catAnimator.states.Add(new[] { new GameEventTrigger { gameEvent = GameEvent.CatPunchedTheBall } });

		new GameObject("player").AddComponent<PushBallOnClick>().ballMask = 1 << 8;

		GameObject stump = new GameObject("stump");
		stump.transform.position = new Vector3(6, .4f, 9);
		for (int x = -3; x <= 3; x += 3) {
			new GameObject("point") { tag = "MonsterPoint" }.transform.position = new Vector3(x, 0, 4);
		}

		monster = Body("monster", stump.transform.position, .4f, 10);
		monster.GetComponent<Rigidbody>().isKinematic = true;
		monster.AddComponent<MonsterController>().stump = stump.transform;
		for (int i = 0; i < 5; i++) monster.AddComponent<AudioSource>();
		monster.AddComponent<MonsterStateEnemyAppear>().state = GameState.EnemyAppear;
		monster.AddComponent<MonsterStateEnemyPursuit>().state = GameState.EnemyPursuit;
	}

	static GameObject Body(string name, Vector3 position, float radius, float mass) {
		GameObject body = new GameObject(name);
		body.transform.position = position;
		body.AddComponent<SphereCollider>().radius = radius;
		body.AddComponent<Rigidbody>().mass = mass;
		return body;
	}

	public static void Play(string command) {
		string[] words = command.Split(' ');
		Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words[0]) {
			case "wait":
				for (int frames = (int)Math.Round(number(1) / PlayerLoop.step); frames > 0; frames--) {
					PlayerLoop.Frame();
					ShowState();
				}
				Console.WriteLine($"ball {ball.transform.position}, monster {monster.transform.position} scale {monster.transform.localScale.x:F2}, cover {cover.alpha:F2}");
				break;
			case "click":
				Input.mousePosition = new Vector3(number(1), number(2), 0);
				Input.mouseButtonDown = true;
				break;
			case "touch":
				Input.touches = new[] { new Touch { position = new Vector3(number(1), number(2), 0), phase = TouchPhase.Began } };
				break;
			case "next":
				StateManager.animator.SetTrigger("next");
				break;
			case "cat":
				catAnimator.SetTrigger("punch");
				catAnimator.SetTrigger("idle");
				break;
		}
		ShowState();
	}

	static void ShowState() {
		if (shownState != StateManager.currentState) {
			shownState = StateManager.currentState;
			Console.WriteLine("state: " + shownState);
		}
	}
}
