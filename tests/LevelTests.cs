/*
 * Drives the game from the menu into the level scenes and checks each level rule by reading back
 * object activity, component fields, texts, prefs and printed output. Each test builds its own
 * Play, mostly through Play.Level or Play.Unlocked, and sends host commands such as tap, wait,
 * slide, steer, enter, leave and hit. Spin and Drift turn the intro car's rotation and the
 * TotalDrift text into numbers. Time.timeScale, PlayerPrefs, Application.loadedLevel and
 * GameManager.RestartPressed are program-wide statics, so the assertions depend on the tests
 * running one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A level (scenes 3..27), reached from the menu as a player would.</summary>
public class LevelTests {
	/// <summary>
	/// Every car object a level can show; filtering it with play.On must leave exactly one name,
	/// for example just "RedCar" once the red car has been bought and played.
	/// </summary>
	static readonly string[] Cars = { "PlayerCar", "RedCar", "Car", "Benz", "PlayerCar2" };

	// How far the intro car's wheels turn in one frame.
	static float Spin (Play play) {
		// The angle is read before and after a single "wait 0" step, so the result is the turn in
		// one frame.
		var before = play ["IntroCar"].transform.eulerAngles.x;
		// Adding 360 before the modulo keeps a wrap positive: from 350 to 10 degrees gives (10 -
		// 350 + 360) % 360 = 20, not -340.
		return (play.Do ("wait 0") ["IntroCar"].transform.eulerAngles.x - before + 360) % 360;
	}

	static int Drift (Play play) {
		// int.Parse throws FormatException if TotalDrift holds anything other than a whole number,
		// and that fails the test.
		return int.Parse (play.Text ("TotalDrift"));
	}

	[Fact]
	public void The_selected_car_is_the_only_car_and_the_one_the_camera_and_the_drift_follow () {
		var play = Play.Unlocked ();
		// The balance is set after the menu has loaded and equals the red car's price of 800, so
		// the Buy tap below succeeds.
		PlayerPrefs.SetInt ("MoneyT", 800);
		// One second of sliding adds about 60 drift, which is why 60..62 is expected below.
		play.Do ("tap SelectLevl3", "tap RightCars", "tap Buy", "tap PlayLevel", "slide on", "wait 1");
		Assert.Equal (new[] { "RedCar" }, Cars.Where (play.On));
		// Assert.Same checks identity, so the camera must follow the transform of the active
		// RedCar, not some other car.
		Assert.Same (play ["RedCar"].transform, play.Get<RCC_Camera> ("ControllingPlayerCamera").playerCar);
		Assert.InRange (Drift (play), 60, 62);
		// With no car ever chosen, as after the second tutorial, the default car is the only one.
		play = Play.Unlocked ("tap ShowPractiseMood", "tap SelectLevl2", "tap SkipTutorial", "steer 90", "enter ParkingZone", "wait 2", "tap Next", "slide on", "wait 1");
		Assert.Equal (new[] { "PlayerCar" }, Cars.Where (play.On));
		Assert.InRange (Drift (play), 60, 62);
	}

	[Fact]
	public void The_intro_car_drives_its_route_then_the_characters_play_until_22_seconds () {
		var play = Play.Unlocked ("tap SelectLevl3", "tap PlayLevel", "wait 1");
		Assert.True (play.Get<MovingCar> ("IntroCar").isTyreRotating && play.On ("VillanCarCamera") && !play.On ("HeroCam"));
		// The tyres turn 20 degrees a frame while the intro car drives. After 16 seconds the car
		// stands near z 20, and the turn drops to 10 degrees a frame.
		Assert.Equal (20, Spin (play));
		play.Do ("wait 15");
		Assert.InRange (play ["IntroCar"].transform.position.z, 19.8f, 20);
		Assert.Equal (10, Spin (play));
		Assert.True (play.On ("HeroCam") && play.On ("Barney") && play.On ("Carl") && !play.On ("VillanCarCamera"));
		Assert.True (play.Get<Animator> ("Barney").bools ["ShowMoneyBool"] && play.Get<Animator> ("Carl").bools ["NodingBool"]);
		// 1 + 15 + 6 seconds of waiting reaches the 22 seconds named in the test, after which the
		// intro objects are off.
		play.Do ("wait 6");
		Assert.False (play.On ("HeroCam") || play.On ("Barney") || play.On ("ControllingStartingCams"));
		// Skipped after the car stops but before the characters come on, they stay off.
		play = Play.Unlocked ("tap SelectLevl3", "tap PlayLevel", "wait 9", "tap DeactivatingObjects", "wait 3");
		Assert.False (play.On ("HeroCam") || play.On ("Barney") || play.On ("Carl"));
	}

	[Fact]
	public void After_a_restart_the_intro_plays_again_for_22_seconds () {
		var play = Play.Level ("wait 20", "tap Pause", "tap RestartLevel", "wait 2.1");
		// RestartPressed is static and survives the scene reload. Play.Restart clears it, so it
		// cannot leak into the next test.
		Assert.True (play.On ("ControllingStartingCams") && GameManager.RestartPressed);
		// 2.1 + 20 seconds after the restart, the intro has ended and the flag has been reset.
		Assert.False (play.Do ("wait 20").On ("ControllingStartingCams") || GameManager.RestartPressed);
	}

	[Fact]
	public void The_starting_camera_runs_until_skipped_then_the_rules_show_until_got () {
		var play = Play.Unlocked ("tap SelectLevl3", "tap PlayLevel", "tap DeactivatingObjects");
		// The StartingCamera is checked as an enabled component, while MainCamera is checked as an
		// inactive object.
		Assert.True (play.Get<Camera> ("StartingCamera").enabled && play.On ("Skip") && !play.On ("MainCamera"));
		play.Do ("tap SkipTutorial");
		Assert.True (play.On ("MainCamera") && play.On ("Buttons") && play.On ("GotitButton") && !play.On ("Skip"));
		// Contains rather than Equal, so text around the rule sentence does not break the test.
		Assert.Contains ("Min Drift Score should be 100 and Max Drift Score should be 300 for getting BONUS money .Your CAR PARK Angle should be between 80 and100", play.Text ("StartUpMsgInfo"));
		play.Do ("tap Gotit");
		Assert.True (!play.On ("StartUpMsgInfo") && !play.On ("GotitButton") && play.On ("CarHits") && play.On ("HitsIcon"));
	}

	[Fact]
	public void Drift_counts_60_a_second_of_sliding_and_the_angle_shows_the_heading () {
		var play = Play.Level ("slide on", "wait 1", "slide off");
		var drift = Drift (play);
		Assert.InRange (drift, 60, 63);
		// After "slide off", waiting and steering add no drift.
		Assert.Equal (drift, Drift (play.Do ("wait 1", "steer 45.7")));
		// A heading of 45.7 shows as "45": the fraction is dropped, not rounded.
		Assert.Equal ("45", play.Text ("angle"));
		// Paused, game time almost stands still, and so does the drift.
		Assert.InRange (Drift (play.Do ("slide on", "tap Pause", "wait 2")) - drift, 0, 2);
	}

	[Fact]
	public void Cone_hits_take_a_hit_each_and_the_last_fails_the_level () {
		var play = Play.Level ("hit Cone");
		// The level starts with "3" hits left, so one cone leaves "2" and prints one vibrate.
		Assert.Equal (("2", 1), (play.Text ("CarHits"), play.Count ("[vibrate]")));
		Assert.True (play.Get<Animator> ("angryanimation").bools ["LookAwayBool"] && play.On ("CharacterCam") && play.Get<Rigidbody> ("PlayerCar").isKinematic);
		// 6.1 seconds clears the 6-second window after a hit, so this hit counts.
		play.Do ("wait 6.1", "hit Cone2");
		Assert.True (play.Get<Animator> ("angryanimation").bools ["AngryBool"]);
		play.Do ("wait 6.1", "hit Cone");
		// LevelFailBackGround is still off right after the fail. It appears only after 4 more
		// seconds.
		Assert.True (play.On ("LevelFailCam") && play.On ("BarneyEndLevel") && !play.On ("Barney") && !play.On ("LevelFailBackGround"));
		Assert.True (play.Do ("wait 4").On ("LevelFailBackGround") && play.On ("Restart1") && play.On ("MainMenuBtn1"));
	}

	[Fact]
	public void A_second_cone_hit_within_6_seconds_is_not_counted () {
		var play = Play.Level ("hit Cone", "wait 5", "hit Cone2");
		// The second hit, 5 seconds after the first, falls inside the 6-second window and is
		// ignored. Hits stay at "2" and there is still one vibrate.
		Assert.Equal (("2", 1), (play.Text ("CarHits"), play.Count ("[vibrate]")));
		// At 6 seconds after the first hit, the next cone counts.
		Assert.Equal ("1", play.Do ("wait 1", "hit Cone2").Text ("CarHits"));
	}

	[Fact]
	public void Parking_after_enough_drift_clears_the_level_and_pays_the_drift () {
		var play = Play.Level ("slide on", "wait 2", "slide off", "steer 90", "enter ParkingZone", "wait 2");
		var drift = Drift (play);
		Assert.True (play.Get<Rigidbody> ("PlayerCar").isKinematic);
		// Clearing marks Level1.1 with 1 and adds the drift to the starting 300. For example, a
		// drift of 121 gives MoneyT 421 and MoneyText "121".
		Assert.Equal ((1, 300 + drift, drift.ToString ()), (play.Pref ("Level1.1"), play.Pref ("MoneyT"), play.Text ("MoneyText")));
		Assert.False (play.On ("LevelClearBackGround"));
		Assert.True (play.Do ("wait 4").On ("LevelClearBackGround") && play.On ("next"));
	}

	[Fact]
	public void Parking_on_the_edge_of_the_angle_window_does_not_count () {
		// The rules text names 80 to 100 degrees, yet a heading of exactly 100 neither clears the
		// level nor holds the car.
		var play = Play.Level ("slide on", "wait 2", "slide off", "steer 100", "enter ParkingZone", "wait 2");
		Assert.Equal ((0, false), (play.Pref ("Level1.1"), play.Get<Rigidbody> ("PlayerCar").isKinematic));
	}

	[Fact]
	public void Parking_with_too_little_drift_holds_the_car_for_the_warning () {
		var play = Play.Level ("steer 90", "enter ParkingZone", "wait 1");
		// With no drift the score is below the minimum of 100, so the car is held while the
		// warning shows.
		Assert.True (play.On ("MinDriftScoreMsg") && play.Get<Rigidbody> ("PlayerCar").isKinematic);
		Assert.Equal ("Your Min Drift Score should be 100 for Clearing LEVEL", play.Text ("MinDriftScoreMsg"));
		play.Do ("wait 6");
		Assert.False (play.On ("MinDriftScoreMsg") || play.Get<Rigidbody> ("PlayerCar").isKinematic);
		// No clear and no pay: the balance stays at the starting 300.
		Assert.Equal ((0, 300), (play.Pref ("Level1.1"), play.Pref ("MoneyT")));
	}

	[Fact]
	public void The_bonus_is_paid_above_the_max_drift_and_the_reward_only_once () {
		var play = Play.Level ("slide on", "wait 6", "slide off", "steer 90", "enter ParkingZone", "wait 6");
		var drift = Drift (play);
		// 6 seconds of sliding gives about 360 drift, past the maximum of 300, so the 200 bonus
		// applies.
		Assert.True (drift > 300);
		Assert.Equal ((drift + 200).ToString (), play.Text ("MoneyText"));
		// For example, a drift of 361 gives 300 + 361 + 200 = 861.
		Assert.Equal (300 + drift + 200, play.Pref ("MoneyT"));
	}

	[Fact]
	public void Pause_slows_time_until_resumed () {
		var play = Play.Level ("tap Pause");
		Assert.True (play.On ("pauseMenuBackground") && play.On ("Resume"));
		// Time.timeScale is program-wide, so checking it directly shows the pause has taken
		// effect.
		Assert.Equal (0.001f, Time.timeScale);
		play.Do ("tap ResumeFun");
		Assert.Equal (1, Time.timeScale);
		Assert.False (play.On ("pauseMenuBackground"));
	}

	[Fact]
	public void Pause_is_refused_after_a_fail_or_a_clear () {
		// Three counted hits, each 6.1 seconds apart, fail the level before the pause tap.
		var failed = Play.Level ("hit Cone", "wait 6.1", "hit Cone", "wait 6.1", "hit Cone", "tap Pause");
		Assert.False (failed.On ("pauseMenuBackground"));
		var cleared = Play.Level ("slide on", "wait 2", "steer 90", "enter ParkingZone", "wait 2", "tap Pause");
		// A time scale of 1 shows that the refused pause did not slow the game either.
		Assert.Equal ((false, 1f), (cleared.On ("pauseMenuBackground"), Time.timeScale));
	}

	[Fact]
	public void Restart_main_menu_next_and_quit () {
		var play = Play.Level ("hit Cone");
		// The reference is kept so that NotSame below proves the restart loaded a new GameManager.
		var manager = play.Get<GameManager> ("GameManager");
		play.Do ("tap Pause", "tap RestartLevel");
		// The restart brings hits back to "3", even though one cone had been hit.
		Assert.Equal ((3, "3"), (Application.loadedLevel, play.Text ("CarHits")));
		Assert.NotSame (manager, play.Get<GameManager> ("GameManager"));
		play.Do (Play.Clear).Do ("tap Next");
		Assert.Equal ("Level1.2", Application.loadedLevelName);
		play.Do ("tap Pause", "tap MainMenu");
		// Count reads all output since this Play was made. One indicator comes from the first
		// PlayLevel, as the loading test shows, and one more from the later loads.
		Assert.Equal ((0, 2), (Application.loadedLevel, play.Count ("[activity indicator]")));
		// QuitApp stops the host, so Running turns false.
		Assert.False (play.Do (Play.Drift).Do ("tap SelectLevl3", "tap PlayLevel", "tap QuitApp").Host.Running);
	}

	[Fact]
	public void Next_from_the_last_level_goes_to_the_menu () {
		var play = Play.Unlocked ();
		// Both levels before the last are marked cleared, which opens the stunt mode and
		// SelectLevl27.
		PlayerPrefs.SetInt ("Level1.8", 1);
		PlayerPrefs.SetInt ("Level2.8", 1);
		play.Do ("tap ShowDriftStuntMood", "tap SelectLevl27", "tap PlayLevel");
		Assert.Equal (27, Application.loadedLevel);
		play.Do (Play.Clear).Do ("tap Next");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void The_drift_zone_swaps_to_the_car_drift_camera_in_slow_motion_once () {
		var play = Play.Level ("enter DriftZone");
		var zone = play.Get<ChangingCameras> ("DriftZone");
		// Only the first drift camera is switched on. The main camera goes off.
		Assert.True (!zone.CarmainCamera.enabled && zone.driftCamera [0].enabled && !zone.driftCamera [1].enabled);
		Assert.Equal (0.3f, Time.timeScale);
		play.Do ("leave DriftZone");
		// After the exit, the zone object is off, so it cannot fire a second time.
		Assert.True (zone.CarmainCamera.enabled && !zone.driftCamera [0].enabled && !play.On ("DriftZone"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void The_drift_zone_stays_on_the_drift_practice_level () {
		var play = Play.Unlocked ();
		PlayerPrefs.SetInt ("Level1.8", 1);
		// Scene 17, named Level2.0, keeps its drift zone on after the car leaves.
		play.Do ("tap ShowDriftStuntMood", "tap SelectLevl17", "tap PlayLevel", "enter DriftZone", "leave DriftZone");
		Assert.Equal ("Level2.0", Application.loadedLevelName);
		Assert.True (play.On ("DriftZone"));
	}

	[Fact]
	public void Drift_instructions_show_ten_messages_and_hold_the_car_that_leaves_early () {
		var play = Play.Level ("enter DriftInstructionZone");
		Assert.Equal ("WellCome to Drift Zone", play.Text ("DriftInstructionMessages"));
		// The second message appears 5.1 seconds in. Leaving the zone early does not stop the
		// messages, and the car is held.
		Assert.Equal ("Here you will learn how to do Drift!!!", play.Do ("wait 5.1", "leave DriftInstructionZone").Text ("DriftInstructionMessages"));
		Assert.True (play.Get<Rigidbody> ("PlayerCar").isKinematic);
		// The tenth and last message shows after 42 more seconds.
		Assert.Equal ("Complete atleast 10 laps! Good Luck", play.Do ("wait 42").Text ("DriftInstructionMessages"));
		play.Do ("wait 4.5");
		// 4.5 seconds later the zone turns off and the car is released.
		Assert.False (play.On ("DriftInstructionZone") || play.Get<Rigidbody> ("PlayerCar").isKinematic);
	}

	[Fact]
	public void The_speed_prompt_shows_inside_its_zone_and_the_starting_cam_trigger_is_noted () {
		var play = Play.Level ("enter SpeedZone");
		Assert.True (play.On ("SpeedControl"));
		Assert.False (play.Do ("leave SpeedZone").On ("SpeedControl"));
		// The flag lives on the DetactingStartingCam component of PlayerCar and is set by entering
		// the StartingCam trigger.
		Assert.True (play.Do ("enter StartingCam").Get<DetactingStartingCam> ("PlayerCar").StartingCamEntered);
	}
}
