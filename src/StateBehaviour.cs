/*
 * Base for components that run only while their GameState is active. Awake disables the component
 * and registers it with StateManager, which later toggles it. The first enable wires
 * gameController and the controller and calls StateStart, and every enable calls StateEnabled.
 */
using UnityEngine;

abstract public class StateBehaviour : MonoBehaviour {
	public GameState state;
	protected GameController gameController;
	bool stateStartNeeded = true;
	protected ControllerBehaviour controllerBehaviour;

	abstract public void SetController();

	public void Awake() {
		enabled = false;
		controllerBehaviour = transform.GetComponent<ControllerBehaviour>();
		StateManager.subscribe(state, this);
		StateAwake();
	}

	void OnEnable() {
		if (stateStartNeeded) {
			stateStartNeeded = false;
			gameController = StateManager.gameController;
			SetController();
			StateStart();
		}

		StateEnabled();
	}

	void OnDisable() {
		// StateDisabled runs only after the component has been enabled at least once.
		if (!stateStartNeeded) {
			StateDisabled();
		}
	}

	virtual public void StateAwake() { }
	virtual public void StateStart() { }
	virtual public void StateEnabled() { }
	virtual public void StateDisabled() { }
}
