// Stand-in for the Unity player, which is not here: the loop that builds a scene, calls the scripts'
// messages (Awake, Start, FixedUpdate, Update, OnTrigger..., OnCollisionEnter) by name as Unity does,
// runs Invoke and coroutines on game time, and switches scenes after the frame. The host drives it
// through this class; the scripts only see the Unity types around it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static string[] BuildSettings = new string[0];
		/// <summary>The host's scene builder: creates the objects of a scene and sets their fields.</summary>
		public static System.Action<int> BuildScene;
		public static System.IO.TextWriter Out = System.Console.Out;
		public static bool Quit;
		public static List<GameObject> Objects = new List<GameObject> ();
		/// <summary>Keys held during the next frame.</summary>
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode> ();
		internal static int level;
		internal static float clock;
		static long frames;
		static int? pending;
		static bool loading;
		static readonly List<Call> calls = new List<Call> ();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo> ();

		class Call {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
			public long after;
		}

		/// <summary>Starts the program anew: game time 0, normal speed, scene 'index' loaded.</summary>
		public static void Start (int index) {
			Quit = false;
			clock = 0;
			Time.timeScale = 1;
			Keys.Clear ();
			Load (index);
		}

		static void Load (int index) {
			pending = null;
			calls.Clear ();
			Objects = new List<GameObject> ();
			level = index;
			Out.WriteLine ("[scene] " + index + " " + BuildSettings [index]);
			loading = true;
			BuildScene (index);
			loading = false;
			// All Awakes of the scene run before any Start.
			foreach (var o in Objects.ToArray ())
				if (o.activeSelf)
					Awake (o);
		}

		internal static void Awake (GameObject o) {
			if (loading || o.awoken)
				return;
			o.awoken = true;
			foreach (var b in o.components.OfType<MonoBehaviour> ().ToArray ())
				Send (b, "Awake");
		}

		internal static void Switch (int index) {
			if (index < 0 || index >= BuildSettings.Length)
				Out.WriteLine ("[error] Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
			else
				pending = index;
		}

		internal static void Switch (string name) {
			if (System.Array.IndexOf (BuildSettings, name) < 0)
				Out.WriteLine ("[error] Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else
				pending = System.Array.IndexOf (BuildSettings, name);
		}

		/// <summary>One frame of 1/60 s: Start where due, FixedUpdate, agents, Update, then Invokes,
		/// coroutines and a requested scene switch; true when it switched the scene.</summary>
		public static bool Frame () {
			frames++;
			Time.deltaTime = Time.timeScale / 60f;
			foreach (var b in Behaviours ())
				if (Live (b) && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (var b in Behaviours ())
				if (Live (b) && b.started)
					Send (b, "FixedUpdate");
			foreach (var o in Objects.ToArray ())
				if (o.activeSelf)
					foreach (var c in o.components.ToArray ())
						c.Step ();
			foreach (var b in Behaviours ())
				if (Live (b) && b.started)
					Send (b, "Update");
			clock += Time.deltaTime;
			foreach (var c in calls.Where (c => c.due <= clock && c.after < frames).OrderBy (c => c.due).ToList ()) {
				calls.Remove (c);
				if (c.routine == null)
					Send (c.owner, c.method);
				else if (c.owner.gameObject.activeSelf)
					Resume (c);
			}
			Keys.Clear ();
			if (pending == null)
				return false;
			Load (pending.Value);
			return true;
		}

		static MonoBehaviour[] Behaviours () {
			return Objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		static bool Live (MonoBehaviour b) {
			return b.gameObject.activeSelf && b.enabled;
		}

		internal static void Invoke (MonoBehaviour owner, string method, float seconds) {
			calls.Add (new Call { owner = owner, method = method, due = clock + seconds, after = frames });
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Resume (new Call { owner = owner, routine = routine });
		}

		// Runs a coroutine to its next yield: a WaitForSeconds waits that much game time, anything
		// else one frame.
		static void Resume (Call c) {
			try {
				if (!c.routine.MoveNext ())
					return;
			} catch (System.Exception e) {
				Report (e, c.owner, "coroutine");
				return;
			}
			var wait = c.routine.Current as WaitForSeconds;
			c.due = clock + (wait == null ? 0 : wait.seconds);
			c.after = frames;
			calls.Add (c);
		}

		/// <summary>Calls the message 'name' (any access) if the script has it; an exception is
		/// printed and the game goes on, as in Unity.</summary>
		public static void Send (MonoBehaviour b, string name, params object[] args) {
			MethodInfo m;
			var key = (b.GetType (), name);
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException, b, name);
			}
		}

		static void Report (System.Exception e, MonoBehaviour b, string where) {
			Out.WriteLine ("[exception] " + e.GetType ().Name + ": " + e.Message + " (" + b.GetType ().Name + "." + where + ")");
		}

		/// <summary>'mover' enters or leaves the trigger 'zone'; both sides get the message.</summary>
		public static void Trigger (GameObject mover, GameObject zone, string message) {
			var a = ColliderOf (mover);
			var b = ColliderOf (zone);
			if (!a.enabled || !b.enabled)
				return;
			SendAll (zone, message, a);
			SendAll (mover, message, b);
		}

		/// <summary>'mover' runs into 'other'; both sides get OnCollisionEnter.</summary>
		public static void Collide (GameObject mover, GameObject other) {
			SendAll (other, "OnCollisionEnter", new Collision { gameObject = mover });
			SendAll (mover, "OnCollisionEnter", new Collision { gameObject = other });
		}

		// An object that the host moves into another has a collider.
		static Collider ColliderOf (GameObject o) {
			return o.GetComponent<Collider> () ?? o.AddComponent<BoxCollider> ();
		}

		static void SendAll (GameObject o, string message, object arg) {
			foreach (var b in o.components.OfType<MonoBehaviour> ().ToArray ())
				Send (b, message, arg);
		}
	}
}
