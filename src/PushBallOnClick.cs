/*
 * Lets the player punch the ball by tapping or clicking it, using a raycast against ballMask. It
 * also pushes the ball away from the cat when CatPunchedTheBall fires. Each punch applies an
 * impulse and plays the ball's sound, and player punches also trigger PlayerPunchedTheBall.
 */
using UnityEngine;

public class PushBallOnClick : MonoBehaviour {
	public LayerMask ballMask;
	Rigidbody ball;
	Transform ballTransform;
	AudioSource ballPunchSound;
	Transform cat;
	Camera mainCamera;
	Ray touchRay;
	RaycastHit hit;
	Vector3 punchTarget;
	bool getMouse;

	void Start() {
		mainCamera = Camera.main;
		ballTransform = GameObject.Find("ball").transform;
		ball = ballTransform.GetComponent<Rigidbody>();
		ballPunchSound = GameObject.Find("ball").GetComponent<AudioSource>();
		cat = GameObject.Find("cat").transform;
		EventManager.subscribe(GameEvent.CatPunchedTheBall, OnCatPunchedTheBall);
	}

	void OnCatPunchedTheBall() {
		punchTarget = ball.position;
		// Integer Random.Range gives -5 through 4, so each of these offsets falls between -0.5 and
		// 0.4.
		punchTarget.x += Random.Range(-5, 5) / 10f;
		punchTarget.y += Random.Range(-5, 5) / 10f;
		punchTarget.z += Random.Range(-3, 3) / 10f;
		var forceVector = (punchTarget - cat.position).normalized * 4;

		ball.AddForce(forceVector, ForceMode.Impulse);
		ballPunchSound.Play();
	}

	void LateUpdate() {
		if (ballTransform.position.y > 4) {
			// Whenever the ball goes above height 4, its velocity is replaced with a slow downward
			// one.
			ball.velocity = Vector3.down;
		}
	}

	void PunchTheBall(Vector3 forceVector) {

		ball.AddForce(forceVector, ForceMode.Impulse);
		ballPunchSound.Play();
		EventManager.trigger(GameEvent.PlayerPunchedTheBall);
	}

	void Update() {
		// A touch that hits the ball clears this flag, which skips the mouse check so the same
		// frame is not punched twice.
		getMouse = true;

		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Began) continue;

			touchRay = mainCamera.ScreenPointToRay(touch.position);
			if (Physics.Raycast(touchRay, out hit, 10, ballMask) && hit.collider.name == "ball") {
				getMouse = false;
				// A mostly upward normal is kept, and any other is flipped. With y then fixed at
				// 0.5, a hit normal of (1,0,0) gives a force of (-10,5,0).
				punchTarget = hit.normal.y > 0.7 ? hit.normal : -hit.normal;
				punchTarget.y = .5f;
				PunchTheBall(punchTarget * 10);
			}
		}

		if (getMouse && Input.GetMouseButtonDown(0)) {
			touchRay = mainCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(touchRay, out hit, 10, ballMask) && hit.collider.name == "ball") {
				punchTarget = hit.normal.y > 0.7 ? hit.normal : -hit.normal;
				punchTarget.y = .5f;
				PunchTheBall(punchTarget * 10);
			}
		}
	} 
}
