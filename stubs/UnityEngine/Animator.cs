// A stand-in for the Unity engine's Animator: any trigger enters the next state, after the last the first.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		public List<StateMachineBehaviour[]> states = new List<StateMachineBehaviour[]>();
		int current = -1;

		void Start() {
			SetTrigger("start");
		}

		public void SetTrigger(string name) {
			current = (current + 1) % states.Count;
			foreach (StateMachineBehaviour behaviour in states[current]) behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
		}
	}

	abstract public class StateMachineBehaviour {
		virtual public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public struct AnimatorStateInfo { }
}
