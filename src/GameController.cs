using System.Collections;
using UnityEngine;

public class GameController : MonoBehaviour {
	public CanvasGroup cover;

	/// <summary>
	/// Registers itself and its Animator with StateManager before any Start reads them.
	/// </summary>
	void Awake() {
		StateManager.gameController = this;
		StateManager.animator = GetComponent<Animator>();
	}

	public void NextState() {
		StateManager.NextState();
	}

	/// <summary>
	/// Fades the screen cover in over a second.
	/// </summary>
	public void FadeIn() {
		StartCoroutine(Fade());
	}

	IEnumerator Fade() {
		cover.alpha = 0;
		for (int step = 1; step <= 20; step++) {
			yield return new WaitForSeconds(.05f);
			cover.alpha = step / 20f;
		}
	}
}
