/*
 * Animator state behaviour that fires its configured GameEvent through EventManager each time its
 * state is entered.
 */
using UnityEngine;

public enum GameEvent {
	StartGame,
	PlayerPunchedTheBall,
	CatPunchedTheBall,
	CatIsBored
}

public class GameEventTrigger : StateMachineBehaviour {
	public GameEvent gameEvent;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		EventManager.trigger(gameEvent);
	}
}
