using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one program-wide player: the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The game as the README's start command runs it, on an empty store of prefs, driven by
/// the host's commands.</summary>
public class Play {
	readonly string prefs = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
	public readonly StringWriter Out = new StringWriter ();
	public Host Host;

	public Play (params string[] commands) {
		Restart ().Do (commands);
	}

	/// <summary>The taps that open the level buttons of the practice and of the drift mode in the menu.</summary>
	public static readonly string[] Practice = { "tap Play", "tap ShowPractiseMood" }, Drift = { "tap Play", "tap ShowDriftMood" };

	/// <summary>In a level: drift, park and wait for the clear menu.</summary>
	public static readonly string[] Clear = { "slide on", "wait 2", "slide off", "steer 90", "enter ParkingZone", "wait 6" };

	/// <summary>The first tutorial, from the menu.</summary>
	public static Play Tutorial (params string[] commands) {
		return new Play (Practice).Do ("tap SelectLevl1").Do (commands);
	}

	/// <summary>The menu with the first tutorial cleared and the drift mode open.</summary>
	public static Play Unlocked (params string[] commands) {
		var play = new Play ();
		PlayerPrefs.SetInt ("LevelT1.0", 1);
		return play.Restart ().Do (Drift).Do (commands);
	}

	/// <summary>Level 1.1 with the selected car, the intro and the rules passed.</summary>
	public static Play Level (params string[] commands) {
		return Unlocked ("tap SelectLevl3", "tap PlayLevel", "tap DeactivatingObjects", "tap SkipTutorial", "tap Gotit").Do (commands);
	}

	/// <summary>Ends the program and starts it again on the same prefs.</summary>
	public Play Restart () {
		GameManager.RestartPressed = false;
		Host = new Host (prefs, Out);
		return this;
	}

	public Play Do (params string[] commands) {
		foreach (var command in commands)
			Host.Do (command);
		return this;
	}

	public GameObject this [string name] {
		get { return Host.Find (name); }
	}

	public T Get<T> (string name) {
		return this [name].GetComponent<T> ();
	}

	public string Text (string name) {
		return Get<Text> (name).text;
	}

	public bool On (string name) {
		return this [name].activeSelf;
	}

	public string Sprite (string name) {
		return Get<Image> (name).sprite.name;
	}

	public int Pref (string key) {
		return PlayerPrefs.GetInt (key);
	}

	/// <summary>How often the game has printed 'text' so far.</summary>
	public int Count (string text) {
		var all = Out.ToString ();
		return (all.Length - all.Replace (text, "").Length) / text.Length;
	}
}
