// The start: a console program that plays Unity's part for the scripts in src/. It opens scene 0 and
// reads a person's input as typed commands until `quit` or Application.Quit; each command is
// followed by one frame of 1/60 s. The scenes themselves are built in Scenes.cs.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host {
	public static void Main (string[] args) {
		var host = new Host (args.Length > 0 ? args [0] : "playerprefs.txt", Console.Out);
		string line;
		while (host.Running && (line = Console.ReadLine ()) != null)
			host.Do (line);
	}

	/// <summary>Starts the game on scene 0 with the PlayerPrefs kept in the file 'prefsPath'.</summary>
	public Host (string prefsPath, System.IO.TextWriter output) {
		Engine.Out = output;
		PlayerPrefs.Path = prefsPath;
		Engine.BuildSettings = Scenes.BuildSettings;
		Engine.BuildScene = Scenes.Build;
		Engine.Start (0);
		Engine.Frame ();
	}

	// A frame, and the first frame of a scene that it switched to, as a player sees it.
	static void Frame () {
		if (Engine.Frame ())
			Engine.Frame ();
	}

	public bool Running {
		get { return !Engine.Quit; }
	}

	/// <summary>An object of the scene by name, active or not.</summary>
	public GameObject Find (string name) {
		return Engine.Objects.FirstOrDefault (o => o.name == name);
	}

	// The player car: the active object tagged "Player".
	static GameObject Car {
		get { return GameObject.FindGameObjectsWithTag ("Player").FirstOrDefault () ?? Missing ("player car"); }
	}

	static GameObject Active (string name) {
		return GameObject.Find (name) ?? Missing ("active object " + name);
	}

	static GameObject Missing (string what) {
		throw new ArgumentException ("no " + what);
	}

	public void Do (string line) {
		var words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		var arg = words.Length > 1 ? words [1].Trim () : "";
		try {
			switch (words [0]) {
			case "quit":
				Engine.Quit = true;
				return;
			case "tap":
				Tap (arg);
				break;
			case "wait":
				for (var i = (int)Math.Round (float.Parse (arg, CultureInfo.InvariantCulture) * 60); i > 0 && Running; i--)
					Frame ();
				break;
			case "key":
				Engine.Keys.Add ((KeyCode)Enum.Parse (typeof (KeyCode), arg));
				break;
			case "enter":
				Engine.Trigger (Car, Active (arg), "OnTriggerEnter");
				break;
			case "leave":
				Engine.Trigger (Car, Active (arg), "OnTriggerExit");
				break;
			case "hit":
				Engine.Collide (Car, Active (arg));
				break;
			case "steer":
				var e = Car.transform.eulerAngles;
				Car.transform.eulerAngles = new Vector3 (e.x, float.Parse (arg, CultureInfo.InvariantCulture), e.z);
				break;
			case "slide":
				Car.GetComponent<WheelCollider> ().sidewaysFriction.extremumValue = arg == "on" ? 0.6f : 1;
				break;
			case "show":
				Show (Find (arg) ?? Missing ("object " + arg));
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.All)
					Engine.Out.WriteLine (p.Key + " = " + p.Value);
				break;
			default:
				throw new ArgumentException ("unknown command " + words [0]);
			}
		} catch (Exception x) when (x is ArgumentException || x is FormatException) {
			Engine.Out.WriteLine (x.Message);
			return;
		}
		if (Running)
			Frame ();
	}

	// Presses the button whose handler is the public method 'handler' (NAME or Type.NAME) of a
	// script on an active object, unless the scripts hide that button (Scenes.Shown).
	static void Tap (string handler) {
		var dot = handler.LastIndexOf ('.');
		var method = handler.Substring (dot + 1);
		var script = Engine.Objects.Where (o => o.activeSelf).SelectMany (o => o.Components.OfType<MonoBehaviour> ()).FirstOrDefault (b =>
			(dot < 0 || b.GetType ().Name == handler.Substring (0, dot)) && b.GetType ().GetMethod (method, Type.EmptyTypes) != null);
		string[] shown;
		if (script == null || Scenes.Shown.TryGetValue (script.GetType ().Name + "." + method, out shown) && !shown.Any (n => GameObject.Find (n) != null))
			Missing ("button for " + handler);
		Engine.Send (script, method);
	}

	static void Show (GameObject o) {
		Engine.Out.WriteLine (o.name + ": active " + o.activeSelf + ", position " + o.transform.position + ", heading " + o.transform.eulerAngles.y + (o.tag == "Untagged" ? "" : ", tag " + o.tag));
		foreach (var c in o.Components.Where (c => !(c is Transform))) {
			var fields = c.GetType ().GetFields ().Select (f => (f.Name, f.FieldType, f.GetValue (c)));
			var properties = c.GetType ().GetProperties ().Where (p => p.DeclaringType != typeof (Component)).Select (p => (p.Name, p.PropertyType, p.GetValue (c)));
			var shown = fields.Concat (properties).Where (m => m.Item1 != "gameObject" && (m.Item2.IsValueType || m.Item2 == typeof (string) || m.Item2 == typeof (Sprite) || m.Item2 == typeof (Transform) || typeof (IDictionary).IsAssignableFrom (m.Item2)));
			Engine.Out.WriteLine ("  " + c.GetType ().Name + string.Concat (shown.Select (m => " " + m.Item1 + "=" + Format (m.Item3))));
		}
	}

	static string Format (object value) {
		var dictionary = value as IDictionary;
		if (dictionary != null)
			return "{" + string.Join (", ", dictionary.Keys.Cast<object> ().Select (k => k + " " + dictionary [k])) + "}";
		if (value is string)
			return "\"" + value + "\"";
		return value is Transform ? ((Transform)value).gameObject.name : value == null ? "none" : value.ToString ();
	}
}
