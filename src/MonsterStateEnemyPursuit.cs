/*
 * While enabled, the monster hops toward randomly chosen MonsterPoint-tagged targets and picks a
 * new one when it gets close. Once its rigidbody turns kinematic, it plays the death sound, spins,
 * rises and shrinks, and fades through gameController. Two seconds later it advances the state and
 * returns to the stump.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterStateEnemyPursuit : StateBehaviour {
	MonsterController controller;
	Transform[] monsterPoints;
	int pointIndex;
	Vector3 monsterGroundPosition;
	bool die = false;
	AudioSource dieSound;
	float angle = 0;

	public override void SetController() {
		controller = controllerBehaviour as MonsterController;
	}

	public override void StateStart() {
		AudioSource[] monsterAudios = transform.GetComponents<AudioSource>();
		dieSound = monsterAudios[4];

		GameObject[] monsterPointsObj = GameObject.FindGameObjectsWithTag("MonsterPoint");
		monsterPoints = new Transform[monsterPointsObj.Length];

		for (int i = 0; i < monsterPointsObj.Length; i++) {
			monsterPoints[i] = monsterPointsObj[i].transform;
		}
	}

	public override void StateEnabled() {
		controller.rigid.isKinematic = false;
		die = false;
		angle = 0;

		SetNextMonsterPoint();

		StartCoroutine(Jump());
	}

	IEnumerator Jump() {
		if (transform.position.y < .5f) {
			//Jump
			if (controller.rigid.velocity.magnitude < 1) {
				controller.Jump( transform.forward * 15f + Vector3.up * 15f);
			}
		}

		yield return new WaitForSeconds(.1f);
		// The coroutine reschedules itself every 0.1 s until the component is disabled. It jumps
		// only when the monster is below y 0.5 and nearly at rest.
		if (enabled) StartCoroutine(Jump());
	}

	void SetNextMonsterPoint() {
		pointIndex = Random.Range(0, monsterPoints.Length);
		controller.SetLookTarget( monsterPoints[pointIndex]);
	}


	IEnumerator NextState() {
		gameController.FadeIn();
		yield return new WaitForSeconds(2f);

		gameController.NextState();
		controller.rigid.isKinematic = true;
		transform.position = controller.stump.position;
	}

	void FixedUpdate() {
		if ( !die && controller.rigid.isKinematic) {
			//Die
			die = true;
			dieSound.Play();
			StartCoroutine(NextState());
		}

		if (die) {
			transform.Rotate(Vector3.up, 60);
			transform.position += Vector3.up * 0.02f;
			// Each step moves the scale 2% toward zero, so 1 becomes 0.98 and then about 0.96.
			transform.localScale = Vector3.LerpUnclamped(transform.localScale, Vector3.zero, 0.02f);
		} else {
			monsterGroundPosition = transform.position;
			// Measuring at the target's height compares horizontal distance only, so a hop's
			// height never keeps the monster from reaching a point.
			monsterGroundPosition.y = monsterPoints[pointIndex].position.y;

			if (Vector3.Distance(monsterGroundPosition, monsterPoints[pointIndex].position) < 0.3f) {
				SetNextMonsterPoint();
			}
		}
	}
}
