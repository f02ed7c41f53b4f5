// A stand-in for the Unity engine's camera, input (held for one frame) and sound.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>();

		// Orthographic, 100 pixels to a unit.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + position / 100, transform.forward);
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
	}

	public struct Touch {
		public Vector3 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began }

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			Console.WriteLine($"sound: {name} played its AudioSource {Array.IndexOf(GetComponents<AudioSource>(), this)}");
		}
	}

	public class CanvasGroup : Component {
		public float alpha;
	}
}
