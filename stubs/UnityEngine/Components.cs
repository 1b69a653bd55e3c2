// Stand-in for the Unity components that the game's scripts use (physics, cameras, animation, sound,
// navigation, canvas, sprites) and the static services they call (Time, Input, Debug, Application,
// Handheld). Rendering, audio and physics are not simulated: each keeps the state the scripts set
// and read, and the host plays the car controller's part.
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Behaviour {
	}

	public class BoxCollider : Collider {
	}

	public struct WheelFrictionCurve {
		public float extremumValue;

		public override string ToString () {
			return "extremumValue " + extremumValue;
		}
	}

	public class WheelCollider : Collider {
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumValue = 1 };
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Camera : Behaviour {
	}

	public class AudioSource : Behaviour {
	}

	/// <summary>Keeps the bool parameters that SetBool gives it; no clips are played.</summary>
	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
	}

	public enum RenderMode {
		ScreenSpaceOverlay,
		ScreenSpaceCamera
	}

	public class Canvas : Behaviour {
		public RenderMode renderMode;
	}

	/// <summary>A placeholder for an image, known by its name.</summary>
	public class Sprite {
		public string name;

		public Sprite (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	/// <summary>Moves its object straight toward destination at 3.5 units a second until Stop.</summary>
	public class NavMeshAgent : Behaviour {
		const float Speed = 3.5f;
		Vector3 target;
		bool hasPath, stopped;

		public Vector3 destination {
			get { return target; }
			set {
				target = value;
				hasPath = true;
			}
		}

		public float remainingDistance {
			get { return hasPath ? Vector3.Distance (transform.position, target) : 0; }
		}

		public void Stop () {
			stopped = true;
		}

		internal override void Step () {
			float left = remainingDistance, step = Speed * Time.deltaTime;
			if (!enabled || stopped || left == 0)
				return;
			var p = transform.position;
			var f = System.Math.Min (1, step / left);
			transform.position = new Vector3 (p.x + (target.x - p.x) * f, p.y + (target.y - p.y) * f, p.z + (target.z - p.z) * f);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		public static bool GetKey (KeyCode key) {
			return Engine.Keys.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Out.WriteLine (message);
		}
	}

	public static class Application {
		public static int loadedLevel {
			get { return Engine.level; }
		}

		public static string loadedLevelName {
			get { return Engine.BuildSettings [Engine.level]; }
		}

		public static void LoadLevel (string name) {
			Engine.Switch (name);
		}

		public static void LoadLevelAsync (int index) {
			Engine.Switch (index);
		}

		public static void LoadLevelAsync (string name) {
			Engine.Switch (name);
		}

		public static void Quit () {
			Engine.Out.WriteLine ("[quit]");
			Engine.Quit = true;
		}

		public static void OpenURL (string url) {
			Engine.Out.WriteLine ("[url] " + url);
		}
	}

	public enum AndroidActivityIndicatorStyle {
		InversedLarge
	}

	/// <summary>The phone: vibration and the loading spinner print a line.</summary>
	public static class Handheld {
		public static void Vibrate () {
			Engine.Out.WriteLine ("[vibrate]");
		}

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
		}

		public static void StartActivityIndicator () {
			Engine.Out.WriteLine ("[activity indicator]");
		}
	}
}
