/*
 * Static registry of StateBehaviours for each GameState. SetState disables the current state's
 * behaviours, enables the new state's behaviours and records the new state as current. NextState
 * only sets the Animator's "next" trigger, leaving the switch itself to the animator, so animator
 * must be assigned first.
 */
using System.Collections.Generic;
using UnityEngine;

public enum GameState {
	Awake,
	ShowBaner,
	Opening,
	CatchTheBall,
	EnemyAppear,
	EnemyPursuit,
	EnemyDead,
	GotMilk
}

public static class StateManager {
	static Dictionary<GameState, List<StateBehaviour>> stateBehaviours = new Dictionary<GameState, List<StateBehaviour>>();

	public static Animator animator;
	public static GameController gameController;
	public static GameState currentState = GameState.Awake;

	public static void NextState() {
		animator.SetTrigger("next");
	}

	static void SetStateStatus(GameState state, bool status) {
		if (stateBehaviours.ContainsKey(state)) {
			foreach (StateBehaviour stateBehaviour in stateBehaviours[state]) {
				stateBehaviour.enabled = status;
			}
		}
	}

	public static void StartState(GameState state) {
		SetStateStatus(state, true);
		currentState = state;
	}

	public static void StopState(GameState state) {
		SetStateStatus(state, false);
	}

	public static void SetState(GameState state) {
		// Stop runs first, so setting the current state again disables and then re-enables its
		// behaviours, which reruns StateEnabled.
		StopState(currentState);
		StartState(state);
	}

	public static void subscribe(GameState state, StateBehaviour stateBehaviour) {
		if ( ! stateBehaviours.ContainsKey(state)) {
			stateBehaviours.Add(state, new List<StateBehaviour>());
		}
		stateBehaviours[state].Add(stateBehaviour);
	}	
}
