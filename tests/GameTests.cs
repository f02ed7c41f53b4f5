using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	Rigidbody ball, monster;
	int punches;

	public GameTests() {
		Example.BuildScene();
		ball = Example.ball.GetComponent<Rigidbody>();
		monster = Example.monster.GetComponent<Rigidbody>();
		EventManager.subscribe(GameEvent.PlayerPunchedTheBall, () => punches++);
		Play("wait 0.1");
	}

	static void Play(params string[] commands) {
		foreach (string command in commands) Example.Play(command);
	}

	class Landings : MonoBehaviour {
		public int count;

		void OnCollisionEnter() {
			count++;
		}
	}

	[Fact]
	public void TheGameStartsAndItsStateFollowsTheAnimator() {
		var appear = Example.monster.GetComponent<MonsterStateEnemyAppear>();
		var pursuit = Example.monster.GetComponent<MonsterStateEnemyPursuit>();
		Assert.Equal(GameState.ShowBaner, StateManager.currentState);
		Assert.Same(StateManager.gameController, Example.monster.GetComponent<MonsterController>().gameController);
		Assert.False(appear.enabled);

		Play("next", "next", "next");
		Assert.Equal(GameState.EnemyAppear, StateManager.currentState);
		Assert.True(appear.enabled && monster.isKinematic);

		StateManager.gameController.NextState();
		Assert.Equal(GameState.EnemyPursuit, StateManager.currentState);
		Assert.True( ! appear.enabled && pursuit.enabled && ! monster.isKinematic);
	}

	[Fact]
	public void OpeningRaisesStartGameAndAnEventWhoseLastHandlerLeftIsIgnored() {
		int raised = 0;
		EventManager.Handler handler = () => raised++;
		EventManager.subscribe(GameEvent.StartGame, handler);
		Play("next");
		Assert.Equal(1, raised);

		EventManager.unsubscribe(GameEvent.StartGame, handler);
		EventManager.trigger(GameEvent.StartGame);
		Assert.Equal(1, raised);
	}

	[Fact]
	public void AClickOnTheBallPunchesItAndOneBesideItDoesNothing() {
		Play("click 300 300", "wait 0.02");
		Assert.Equal(0, ball.velocity.magnitude);

		Play("click 0 50", "wait 0.02");
		// (0, 0.5, 1) * 10 over the ball's mass of 4.
		Assert.Equal(1.25f, ball.velocity.y);
		Assert.Equal(2.5f, ball.velocity.z);
		Assert.True(Example.ball.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, punches);
	}

	[Fact]
	public void ATouchOnTheBallPunchesItOnceAlsoWithAClickInTheSameFrame() {
		Play("touch 0 50", "wait 0.02");
		Assert.Equal(1, punches);

		Play("touch 0 50", "click 0 50", "wait 0.02");
		Assert.Equal(2, punches);
	}

	[Fact]
	public void TheCatPunchesTheBallAwayFromItself() {
		Play("cat");
		// An impulse of 4 over the ball's mass of 4, from the cat at z = 1 past the ball at z = 0.
		Assert.Equal(1, ball.velocity.magnitude, 3);
		Assert.True(ball.velocity.z < 0);
		Assert.True(Example.ball.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void AboveHeightFourTheBallSinksAtOneUnitASecond() {
		ball.position = new Vector3(0, 5, 0);
		ball.velocity = new Vector3(0, 3, 0);
		Play("wait 0.02");
		Assert.Equal("(0.00, -1.00, 0.00)", ball.velocity.ToString());
	}

	[Fact]
	public void TheMonsterRisesIsLaunchedAndTheChaseBeginsTwoSecondsAfterItsSecondLanding() {
		Landings landings = Example.monster.AddComponent<Landings>();
		Play("next", "next", "next", "wait 0.5");
		Assert.True(Example.monster.transform.position.y > .6f && monster.isKinematic);

		for (int frame = 0; frame < 500 && landings.count < 2; frame++) Play("wait 0.02");
		Assert.Equal(2, landings.count);
		Play("wait 1.9");
		Assert.Equal(GameState.EnemyAppear, StateManager.currentState);
		Play("wait 0.2");
		Assert.Equal(GameState.EnemyPursuit, StateManager.currentState);
	}

	[Fact]
	public void TheBallsHitKillsTheMonsterAndTheGameMovesOnWithItBackOnTheStump() {
		Play("next", "next", "next", "wait 6");
		Assert.Equal(GameState.EnemyPursuit, StateManager.currentState);

		ball.position = monster.position;
		Play("wait 1.5");
		Assert.True(monster.GetComponents<AudioSource>()[4].isPlaying);
		Assert.True(monster.position.y > 1 && Example.monster.transform.localScale.x < .5f);
		Assert.Equal(1, Example.cover.alpha);
		Assert.Equal(GameState.EnemyPursuit, StateManager.currentState);

		Play("wait 0.6");
		Assert.Equal(GameState.EnemyDead, StateManager.currentState);
		Assert.Equal(GameObject.Find("stump").transform.position, monster.position);
	}

	[Fact]
	public void EveryMonsterPointCanBeTheTarget() {
		Play("next", "next", "next", "next");
		var pursuit = Example.monster.GetComponent<MonsterStateEnemyPursuit>();
		Transform[] points = GameObject.FindGameObjectsWithTag("MonsterPoint").Select(p => p.transform).ToArray();
		var faced = new HashSet<Transform>();
		for (int i = 0; i < 50; i++) {
			pursuit.StateEnabled();
			faced.Add(points.OrderBy(p => Vector3.Distance((p.position - monster.position).normalized, Example.monster.transform.forward)).First());
		}
		Assert.Equal(points.Length, faced.Count);
	}
}
