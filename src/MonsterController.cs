using UnityEngine;

public class MonsterController : ControllerBehaviour {
	[HideInInspector]
	public Rigidbody rigid;
	public Transform stump;
	Transform lookTarget;

	public override void ControllerAwake() {
		rigid = GetComponent<Rigidbody>();
	}

	public void Jump(Vector3 force) {
		rigid.AddForce(force, ForceMode.Impulse);
	}

	public void SetLookTarget(Transform target) {
		lookTarget = target;
		FaceLookTarget();
	}

	/// <summary>
	/// Faces the target on the ground plane while moving freely; not while kinematic, so the death spin
	/// stays.
	/// </summary>
	void FaceLookTarget() {
		if (lookTarget != null && ! rigid.isKinematic) {
			Vector3 target = lookTarget.position;
			target.y = transform.position.y;
			transform.LookAt(target);
		}
	}

	void FixedUpdate() {
		FaceLookTarget();
	}

	/// <summary>
	/// The ball's hit during the pursuit is the catch, which MonsterStateEnemyPursuit waits for.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if (StateManager.currentState == GameState.EnemyPursuit && collision.collider != null && collision.collider.name == "ball") {
			rigid.isKinematic = true;
		}
	}
}
