// The build settings and the scenes of the game, built in code where Unity would load scene files.
// Objects are named as the fields that point at them, so one name in two scripts is one object;
// Wire sets every field that the builders leave empty, as the editor's references would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes {
	/// <summary>
	/// Names by build index, 28 in all: 0 is the menu, 1 and 2 the tutorials, 3 to 17 are
	/// "Level1.1" to "Level1.15", and 18 to 27 are "Level2.0" to "Level2.9". Build picks its
	/// builder by these same index ranges.
	/// </summary>
	public static readonly string[] BuildSettings = new[] { "MainMenuB", "LevelT1.0", "LevelT1.1" }
		.Concat (Enumerable.Range (1, 15).Select (i => "Level1." + i))
		.Concat (Enumerable.Range (0, 10).Select (i => "Level2." + i)).ToArray ();

	// The objects that scripts hold as GameObject and read a Text or an Image from.
	static readonly string[] Texts = { "Moneytext", "MoneyRedCar", "StartUpMsgInfo", "StartUpMsgInfoChineese", "MinDriftScoreMsg", "MinDriftScoreMsgChineese",
		"CarHits", "MoneyText", "DriftInstructionMessages", "DriftInstructionMessageChineese", "DriftInstructionMessagesChineese" };
	static readonly string[] Images = { "LevelSelectionBackGround", "TextModeSelection", "SettingBackground", "CarSelectionImage", "ExitModeImage",
		"LevelFail", "LevelClear", "LevelPause" };

	// The buttons that the scripts hide: for a handler, the objects (the button or its panel) that
	// show it; it can be pressed while one of them is active.
	public static readonly Dictionary<string, string[]> Shown = new[] {
		("MainMenu.ShowPractiseMood MainMenu.ShowDriftMood MainMenu.ShowDriftStuntMood MainMenu.BackFromScrollViewMode", "ScrollViewMode"),
		(Levels (1, 2) + "MainMenu.LevelPracticeModeBack", "PractiseMood"),
		(Levels (3, 16) + Levels (26, 26) + "MainMenu.LevelDriftModeBack", "DriftMood"),
		(Levels (17, 25) + Levels (27, 27) + "MainMenu.LevelDriftStuntModeBack", "DriftStuntMood"),
		("MainMenu.Steering MainMenu.Tilt MainMenu.Arrows MainMenu.ControllingVibration MainMenu.ControllingSound MainMenu.SettingBack", "SettingPanel"),
		("MainMenu.YesQuit MainMenu.NoQuit", "Exit"),
		("CarSelection.PlayLevel", "PlayLevelbtn"),
		("CarSelection.Buy", "Buybtn"),
		("GameManager.Next TutorialManager.Next", "next"),
		("GameManager.ResumeFun TutorialManager.ResumeFun", "Resume"),
		("GameManager.RestartLevel", "Restart Restart1"),
		("TutorialManager.RestartLevel", "Restart"),
		("GameManager.MainMenu", "MainMenuBtn MainMenuBtn1"),
		("TutorialManager.MainMenuFun", "MainMenu"),
		("GameManager.Gotit", "GotitButton"),
		("GameManager.SkipTutorial TutorialManager.SkipTutorial", "Skip"),
		("ControllingStartingCams.DeactivatingObjects", "SkipStarter"),
		("TutorialManager.More TutorialCube1.More", "MoreBtn")
	}.SelectMany (b => b.Item1.Split (' ').Select (handler => (handler, b.Item2.Split (' ')))).ToDictionary (b => b.handler, b => b.Item2);

	// The handlers of the level buttons first to last, each followed by a space.
	static string Levels (int first, int last) {
		// The trailing space lets a call be joined straight onto the next handler before Shown
		// splits on spaces. For example, Levels (1, 2) gives "LevelSelector.SelectLevl1
		// LevelSelector.SelectLevl2 ".
		return string.Concat (Enumerable.Range (first, last - first + 1).Select (i => "LevelSelector.SelectLevl" + i + " "));
	}

	/// <summary>
	/// Engine.Load calls this while its loading flag is set, so nothing is woken during the build.
	/// Wire runs last so it sees every object and field the builders made, and the Awakes run only
	/// after it.
	/// </summary>
	public static void Build (int index) {
		if (index == 0)
			Menu ();
		else if (index <= 2)
			Tutorial ();
		else
			Level ();
		// Every scene gets this object.
		Add<AudioSource> ("GameSound");
		Wire ();
	}

	static void Menu () {
		var menu = Add<MainMenu> ("MainMenu");
		Add<LanguageController> ("LanguageController");
		var levels = Add<LevelSelector> ("LevelSelector");
		// Numbered makes objects named "Lock1[0]", "Lock2[0]" to "Lock2[13]" and so on.
		levels.Lock1 = Numbered ("Lock1", 1);
		levels.Lock2 = Numbered ("Lock2", 14);
		levels.Lock3 = Numbered ("Lock3", 9);
		Add<CarSelection> ("CarSelectionPanel").Cars = new[] { "PlayerCar", "RedCar", "Car", "PlayerCar2", "Benz" }.Select (Get).ToArray ();
		// The Image starts with the very Sprite object that the script holds.
		menu.VibrationTick = new Sprite ("VibrationTick");
		Add<Image> ("Vibration").sprite = menu.VibrationTick;
		menu.SoundTick = new Sprite ("SoundTick");
		Add<Image> ("Sound").sprite = menu.SoundTick;
		var car = Get ("MenuCar");
		car.AddComponent<NavMeshAgent> ();
		car.AddComponent<RotatingCars> ();
		var route = car.AddComponent<MovingCarinUI> ();
		// Four waypoints: (0,0,10), (10,0,10), (10,0,0), (0,0,0), named "target[0]" to
		// "target[3]".
		route.target = Points ("target", 0, 10, 10, 10, 10, 0, 0, 0);
		route.limit = 3;
		// Off also creates any named object that does not exist yet. An object switched off here
		// gets no Awake at load, only when something first sets it active.
		Off ("SettingPanel", "LevelSelectMode", "PractiseMood", "DriftMood", "DriftStuntMood", "ScrollViewMode", "Exit", "CarSelectionPanel", "SecondCamera",
			"Buybtn", "PlayerCar", "RedCar", "Car", "PlayerCar2", "Benz");
	}

	static void Level () {
		Rules (Add<GameManager> ("GameManager"));
		// Add on an existing name adds a second script to the same "GameManager" object.
		Add<LanguageControllerForLevels> ("GameManager");
		var cars = Add<ControllingPlayerCamera> ("ControllingPlayerCamera");
		Add<RCC_Camera> ("ControllingPlayerCamera");
		// Car tags each of these "Player". Since FindGameObjectsWithTag skips inactive objects,
		// the host's car is whichever of them is active.
		cars.Cars = new[] { "PlayerCar", "RedCar", "Car", "Benz", "PlayerCar2" }.Select (n => Car (n, typeof (CountHits), typeof (DetactingStartingCam))).ToArray ();
		Add<ControllingStartingCams> ("ControllingStartingCams");
		var intro = Get ("IntroCar");
		intro.AddComponent<NavMeshAgent> ();
		var drive = intro.AddComponent<MovingCar> ();
		drive.isTyreRotating = true;
		// Three waypoints: (0,0,10), (10,0,10), (10,0,20).
		drive.target = Points ("target", 0, 10, 10, 10, 10, 20);
		drive.limit = 2;
		intro.AddComponent<WheelRotatingScript> ();
		intro.AddComponent<RotatingTyres> ();
		Add<Animator> ("Barney");
		Add<Animator> ("Carl");
		Add<Camera> ("StartingCamera");
		Add<Animator> ("StartingCamera");
		var walker = Get ("MovingCharacter");
		walker.AddComponent<NavMeshAgent> ();
		walker.transform.position = new Vector3 (-5, 0, 0);
		// A single waypoint at (-5,0,8), straight ahead of the start at (-5,0,0).
		walker.AddComponent<MovingCharacter> ().pos = Points ("pos", -5, 8);
		Add<ParkingScript> ("ParkingZone");
		Cones ();
		Add<LevelFailConeCollider> ("Cone");
		// Five objects, "driftCamera[0]" to "driftCamera[4]"; the array holds their Camera
		// components, not the objects.
		Add<ChangingCameras> ("DriftZone").driftCamera = Numbered ("driftCamera", 5).Select (o => o.AddComponent<Camera> ()).ToArray ();
		// The first car, PlayerCar, the one left active.
		Add<DriftZoneInstructions> ("DriftInstructionZone").Vehicle = cars.Cars [0];
		Add<SpeedIndication> ("SpeedZone");
		Get ("StartingCam").tag = "StartingCam";
		// Of the cars only PlayerCar, the default, is on at load; ControllingPlayerCamera turns on the chosen one.
		Off ("Buttons", "GotitButton", "StartUpMsgInfo", "StartUpMsgInfoChineese", "Restart", "MainMenuBtn", "next", "Resume", "Restart1", "MainMenuBtn1",
			"Carl", "Barney", "BarneyEndLevel", "HeroCam", "CharacterCam", "LevelFailCam", "MainCamera", "LeftDriftCamera", "RightDriftCamera", "Skip",
			"MinDriftScoreMsg", "MinDriftScoreMsgChineese", "pauseMenuBackground", "Reward", "CarHits", "HitsIcon", "HitsIconChineese", "SpeedControl",
			"RedCar", "Car", "Benz", "PlayerCar2");
	}

	static void Tutorial () {
		var manager = Add<TutorialManager> ("TutorialManager");
		Add<LanguageControllerTutorial> ("TutorialManager");
		// This WheelCollider is the one the host's slide command changes.
		manager.driftCollider = Car ("PlayerCar", typeof (CountHits)).GetComponent<WheelCollider> ();
		Rules (manager);
		manager.DriftZonePractiseMessages = Hints ("Tutorial hint", 4);
		manager.DriftZonePractiseMessagesChineese = Hints ("教程提示", 4);
		manager.limit = 4;
		Add<ParkingScript> ("ParkingZone");
		Cones ();
		var cube1 = Add<TutorialCube1> ("TutorialCube1");
		cube1.DriftZonePractiseMessages = Hints ("Cube 1 hint", 3);
		cube1.DriftZonePractiseMessagesChineese = Hints ("方块一提示", 3);
		cube1.limit = 3;
		Add<BoxCollider> ("TutorialCube1");
		// A separate object with this dotted name, not the "DriftInstructionMessages" object that
		// Wire would give it.
		Add<TutorialCube2> ("TutorialCube2").DriftInstructionMessages = Add<Text> ("TutorialCube2.DriftInstructionMessages");
		var cube3 = Add<TutorialCube3> ("TutorialCube3");
		cube3.DriftZonePractiseMessages = Hints ("Cube 3 hint", 3);
		cube3.limit = 3;
		Add<BoxCollider> ("TutorialCube3");
		Off ("Restart", "MainMenu", "next", "Resume", "Restart1", "MainMenuBtn1", "pauseMenuBackground", "LevelFailBackGround", "LevelClearBackGround",
			"CharacterCam", "LevelFailCam", "MinDriftScoreMsg", "Reward", "CarHits", "HitsIcon", "HitsIconChineese");
	}

	// The level values that GameManager and TutorialManager both hold under the same names.
	static void Rules (MonoBehaviour manager) {
		// Each name must be a public instance field of the manager's class that accepts an int;
		// otherwise GetField or SetValue throws.
		foreach (var rule in new[] { ("Hits", 3), ("MinDriftScore", 100), ("MaxDriftScore", 300), ("Bonus", 200), ("ParkingAngle1", 80), ("ParkingAngle2", 100) })
			manager.GetType ().GetField (rule.Item1).SetValue (manager, rule.Item2);
	}

	// A drivable car: the car controller's body and wheel, and the game's scripts on it.
	static GameObject Car (string name, params Type[] scripts) {
		// Get reuses an object of that name if one is already built.
		var car = Get (name);
		car.tag = "Player";
		car.AddComponent<Rigidbody> ();
		// Engine.Trigger takes the first Collider of the car, which is this WheelCollider, so it
		// adds no BoxCollider to the car.
		car.AddComponent<WheelCollider> ();
		foreach (var script in scripts)
			car.AddComponent (script);
		return car;
	}

	static void Cones () {
		Get ("Cone").tag = "Cones";
		Get ("Cone2").tag = "Cones";
	}

	// Placeholder hint lines.
	static string[] Hints (string text, int count) {
		// Hints ("Cube 1 hint", 3) gives "Cube 1 hint 1", "Cube 1 hint 2", "Cube 1 hint 3".
		return Enumerable.Range (1, count).Select (i => text + " " + i).ToArray ();
	}

	static GameObject Get (string name) {
		// Finds an object active or not. A new one is added to Engine.Objects by its constructor,
		// so the next Get of that name returns it; this is what makes one name one object.
		return Engine.Objects.FirstOrDefault (o => o.name == name) ?? new GameObject (name);
	}

	static T Add<T> (string name) where T : Component {
		// This always adds a component, even if the object already has one of that type; Need does
		// not.
		return Get (name).AddComponent<T> ();
	}

	static void Off (params string[] names) {
		foreach (var name in names)
			Get (name).SetActive (false);
	}

	static GameObject[] Numbered (string field, int count) {
		// Numbered ("Lock1", 1) gives one object, "Lock1[0]"; a count of 0 gives an empty array.
		return Enumerable.Range (0, count).Select (i => Get (field + "[" + i + "]")).ToArray ();
	}

	// Waypoints on the ground, given as x, z pairs.
	static Transform[] Points (string field, params float[] xz) {
		// The count is half the values, rounded down, so a lone last value is ignored.
		var points = Numbered (field, xz.Length / 2);
		for (var i = 0; i < points.Length; i++)
			points [i].transform.position = new Vector3 (xz [2 * i], 0, xz [2 * i + 1]);
		return points.Select (p => p.transform).ToArray ();
	}

	static void Wire () {
		// Both loops run over snapshots, because Part can create objects and components while they
		// run. A script added during Wire is not wired, and value-type fields are never null, so
		// they are left alone.
		foreach (var script in Engine.Objects.ToArray ().SelectMany (o => o.Components.OfType<MonoBehaviour> ()).ToArray ())
			foreach (var field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue (script) == null)
					field.SetValue (script, Part (field.Name, field.FieldType));
	}

	// The part a field of that name and type points at; arrays and strings are set by the builders.
	static object Part (string name, Type type) {
		// Each such field gets its own Sprite, named after the field.
		if (type == typeof (Sprite))
			return new Sprite (name);
		if (typeof (MonoBehaviour).IsAssignableFrom (type))
			return Engine.Objects.Select (o => o.GetComponent (type)).FirstOrDefault (c => c != null);
		if (type == typeof (GameObject)) {
			var o = Get (name);
			// A name on both lists would get both a Text and an Image.
			if (Texts.Contains (name))
				Need (o, typeof (Text));
			if (Images.Contains (name))
				Need (o, typeof (Image));
			return o;
		}
		// Strings, arrays and other non-component types stay null.
		if (!typeof (Component).IsAssignableFrom (type))
			return null;
		if (type == typeof (Button))
			Need (Get (name), typeof (Image));
		return Need (Get (name), type);
	}

	static Component Need (GameObject o, Type type) {
		// IsInstanceOfType lets a component of a derived type satisfy the request.
		return o.GetComponent (type) ?? o.AddComponent (type);
	}
}
