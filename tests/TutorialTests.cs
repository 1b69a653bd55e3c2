/*
 * Drives the tutorial scenes through Play.Tutorial. It covers paging hints with More, skipping
 * them, Chinese hints, clearing by parking in the angle window, cone hits, the pause menu and the
 * hint cubes. Held reports whether the car is frozen by reading isKinematic on the PlayerCar
 * Rigidbody. Seen returns a hint only while the player can see it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The tutorial (scenes 1 and 2), reached from the menu as a player would.</summary>
public class TutorialTests {
	static bool Held (Play play) {
		return play.Get<Rigidbody> ("PlayerCar").isKinematic;
	}

	// The hint that the player sees on that text object.
	static string Seen (Play play, string name) {
		// Both the object and the Text component must be on, because switching off either one
		// hides the hint. Null marks "not visible", which an empty string cannot show.
		return play.On (name) && play.Get<Text> (name).enabled ? play.Text (name) : null;
	}

	[Fact]
	public void Hints_page_with_More_and_end_at_the_limit_freeing_the_car () {
		var play = Play.Tutorial ();
		Assert.Equal ("Tutorial hint 1", play.Text ("DriftInstructionMessages"));
		Assert.True (Held (play));
		play.Do ("tap TutorialManager.More", "tap TutorialManager.More", "tap TutorialManager.More");
		Assert.Equal ("Tutorial hint 4", play.Text ("DriftInstructionMessages"));
		// Three More taps page from hint 1 to hint 4, and the car is still held.
		Assert.True (Held (play) && play.On ("MoreBtn"));
		play.Do ("tap TutorialManager.More");
		// One more tap past the last hint ends the hints and frees the car.
		Assert.False (Held (play) || play.On ("DriftInstructionMessages") || play.On ("MoreBtn") || play.On ("Skip"));
		Assert.True (play.On ("CarHits"));
	}

	[Fact]
	public void Skipping_the_hints_frees_the_car_at_once () {
		var play = Play.Tutorial ("tap SkipTutorial");
		Assert.False (Held (play) || play.On ("DriftInstructionMessages") || play.On ("MoreBtn") || play.On ("Skip"));
	}

	[Fact]
	public void With_Chinese_saved_the_tutorial_shows_Chinese_hints_and_sprites () {
		var play = new Play ("tap Chineese").Do (Play.Practice).Do ("tap SelectLevl1");
		Assert.Equal ("教程提示 1", play.Text ("DriftInstructionMessageChineese"));
		// With Chinese saved, the Chinese text object holds the hint and the English one is left
		// empty.
		Assert.Equal ("", play.Text ("DriftInstructionMessages"));
		Assert.Equal ("NextBtnImageChineese", play.Sprite ("NextBtn"));
	}

	[Fact]
	public void Parking_in_the_window_clears_the_tutorial_and_opens_drift_mode () {
		var play = Play.Tutorial ("tap SkipTutorial", "slide on", "wait 1", "slide off");
		// One second of sliding adds about 60 drift, the same rate as in the levels.
		Assert.InRange (int.Parse (play.Text ("TotalDrift")), 60, 62);
		play.Do ("steer 90", "enter ParkingZone", "wait 1.1");
		Assert.True (play.On ("LevelClearBackGround") && play.On ("next") && Held (play));
		// Clearing saves LevelT1.0, and in the same run that opens the drift mode.
		Assert.Equal (1, play.Pref ("LevelT1.0"));
		Assert.True (play.Do ("tap MainMenuFun", "tap Play", "tap ShowDriftMood").On ("DriftMood"));
	}

	[Fact]
	public void Parking_outside_the_angle_window_does_not_clear_the_tutorial () {
		// A heading of 120 lies outside the angle window, so the tutorial stays uncleared.
		var play = Play.Tutorial ("tap SkipTutorial", "steer 120", "enter ParkingZone", "wait 1.1");
		Assert.Equal ((false, 0), (play.On ("LevelClearBackGround"), play.Pref ("LevelT1.0")));
	}

	[Fact]
	public void Each_cone_hit_takes_one_and_the_tutorial_fails_only_at_0 () {
		var play = Play.Tutorial ("tap SkipTutorial", "hit Cone", "hit Cone2");
		// The count starts at 3, and both hits count with no 6-second window, leaving "1".
		Assert.Equal ("1", play.Text ("CarHits"));
		Assert.False (play.On ("LevelFailBackGround"));
		Assert.True (play.Do ("hit Cone").On ("LevelFailBackGround") && play.On ("LevelFailCam") && play.On ("Restart"));
	}

	[Fact]
	public void Pause_resume_restart_main_menu_next_and_quit () {
		var play = Play.Tutorial ("tap SkipTutorial", "tap Pause");
		Assert.True (play.On ("pauseMenuBackground") && play.On ("Resume") && Held (play));
		play.Do ("tap ResumeFun");
		Assert.False (play.On ("pauseMenuBackground") || Held (play));
		play.Do ("tap Pause", "tap RestartLevel");
		// The restart reloads scene 1, and the hints start again from hint 1.
		Assert.Equal ((1, "Tutorial hint 1"), (Application.loadedLevel, play.Text ("DriftInstructionMessages")));
		// Next from the cleared tutorial returns to the menu scene.
		play.Do ("tap SkipTutorial", "steer 90", "enter ParkingZone", "wait 1.1", "tap Next");
		Assert.Equal (0, Application.loadedLevel);
		play.Do (Play.Practice).Do ("tap SelectLevl1", "tap Pause", "tap MainMenuFun");
		Assert.Equal ("MainMenuB", Application.loadedLevelName);
		Assert.False (play.Do (Play.Practice).Do ("tap SelectLevl1", "tap QuitApp").Host.Running);
	}

	[Fact]
	public void The_hint_cubes_hold_the_car_for_their_hints () {
		var play = Play.Tutorial ("tap SkipTutorial", "enter TutorialCube1");
		Assert.Equal ("Cube 1 hint 1", play.Text ("DriftInstructionMessages"));
		play.Do ("tap TutorialCube1.More", "tap TutorialCube1.More");
		// The car stays held and the cube stays on until its last hint is passed.
		Assert.True (Held (play) && play.On ("TutorialCube1") && play.Text ("DriftInstructionMessages") == "Cube 1 hint 3");
		Assert.False (play.Do ("tap TutorialCube1.More").On ("TutorialCube1") || Held (play));
		play.Do ("enter TutorialCube2", "wait 5.1");
		Assert.Equal ("When you reach near red line PRESS LEFT ARROW key until your car starts to drift", Seen (play, "TutorialCube2.DriftInstructionMessages"));
		// The car is held until between 20.6 and 21.1 seconds after entering cube 2, when the cube
		// turns off.
		Assert.True (play.Do ("wait 15.5").On ("TutorialCube2") && Held (play));
		Assert.False (play.Do ("wait 0.5").On ("TutorialCube2") || Held (play));
		play.Do ("enter TutorialCube3", "wait 8.1");
		Assert.Equal ("Cube 3 hint 2", Seen (play, "DriftInstructionMessages"));
		// Cube 3 holds the car until between 24.1 and 24.6 seconds after entry.
		Assert.True (play.Do ("wait 16").On ("TutorialCube3") && Held (play));
		Assert.False (play.Do ("wait 0.5").On ("TutorialCube3") || Held (play));
	}
}
