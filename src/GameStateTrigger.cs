/*
 * Entering this animator state makes StateManager switch to the configured GameState.
 */
using UnityEngine;

public class GameStateTrigger : StateMachineBehaviour {
	public GameState gameState;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		StateManager.SetState(gameState);
	}
}
