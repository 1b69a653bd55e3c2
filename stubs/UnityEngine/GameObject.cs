// Stand-in for Unity's GameObject, Component, Behaviour, MonoBehaviour, Transform and Vector3: the
// members that the game's scripts call, and AddComponent for the host that builds the scenes. There
// is no hierarchy: an object's children are its own components.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool awoken;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public IEnumerable<Component> Components {
			get { return components; }
		}

		/// <summary>Activating an object for the first time wakes its scripts.</summary>
		public void SetActive (bool value) {
			active = value;
			if (value)
				Engine.Awake (this);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// Unlike Unity, which runs Awake at once on a script added to an active object, this stub
		/// sends no message here.
		/// </summary>
		public Component AddComponent (System.Type type) {
			var c = (Component)System.Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (System.Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		/// <summary>
		/// This stub searches only the object's own components; Unity also searches its children.
		/// </summary>
		public T GetComponentInChildren<T> () {
			return GetComponent<T> ();
		}

		public static GameObject Find (string name) {
			return Engine.Objects.FirstOrDefault (o => o.active && o.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Objects.Where (o => o.active && o.tag == tag).ToArray ();
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>The engine's own work on this component each frame (physics, navigation).</summary>
		internal virtual void Step () {
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.Invoke (this, methodName, time);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate (float x, float y, float z) {
			eulerAngles = new Vector3 (Angle (eulerAngles.x + x), Angle (eulerAngles.y + y), Angle (eulerAngles.z + z));
		}

		public void Rotate (Vector3 angles) {
			Rotate (angles.x, angles.y, angles.z);
		}

		static float Angle (float a) {
			return (a % 360 + 360) % 360;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right {
			get { return new Vector3 (1, 0, 0); }
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 operator * (Vector3 v, float f) {
			return new Vector3 (v.x * f, v.y * f, v.z * f);
		}

		internal static float Distance (Vector3 a, Vector3 b) {
			return (float)System.Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}
}
