/*
 * Base component that runs a subclass's ControllerAwake hook, then fetches
 * StateManager.gameController before calling ControllerStart.
 */
using UnityEngine;

abstract public class ControllerBehaviour : MonoBehaviour {
	[HideInInspector]
	public GameController gameController;

	public void Awake() {
		ControllerAwake();
	}

	public void Start() {
		gameController = StateManager.gameController;
		ControllerStart();
	}

	virtual public void ControllerAwake() { }
	virtual public void ControllerStart() { }
}
