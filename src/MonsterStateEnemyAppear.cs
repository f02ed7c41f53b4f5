/*
 * Monster state behaviour that, on each enable, puts the monster at the stump, raises it
 * kinematically and then launches it with a physics jump. On the second collision after that
 * enable, it waits two seconds and asks gameController to advance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterStateEnemyAppear : StateBehaviour {
	MonsterController controller;
	Vector3 targetPosition;
	bool launched = false;
	int collisionCount = 0;
	AudioSource appearSound;

	public override void SetController() {
		controller = controllerBehaviour as MonsterController;
	}

	public override void StateStart() {
		appearSound = transform.GetComponent<AudioSource>();
	}

	public override void StateEnabled() {
		launched = false;
		controller.rigid.isKinematic = true;
		collisionCount = 0;

		// The transform and targetPosition both start at the stump, so FixedUpdate raises the
		// monster from there.
		transform.position = targetPosition = controller.stump.position;

		appearSound.Play();
	}

	void LaunchMonster() {
		launched = true;

		controller.rigid.isKinematic = false;
		controller.Jump( ( Vector3.back + Vector3.up * 2.5f) * 20f);
	}

	IEnumerator NextState() {
		yield return new WaitForSeconds(2f);

		gameController.NextState();
	}

	void OnCollisionEnter() {
		if ( ! enabled) return;

		// The count resets on each enable, and only the second collision schedules the advance, so
		// later collisions do not repeat it.
		if (++collisionCount == 2) {
			StartCoroutine(NextState());
		}
	}

	void FixedUpdate() {
		if ( ! launched) {
			// At 0.01 per physics step, a stump at y = 0.45 reaches 0.95 after 50 steps.
			targetPosition.y += 0.01f;
			transform.position = targetPosition;

			if (targetPosition.y >= 0.95f) {
				LaunchMonster();
			}
		}
	}
}
