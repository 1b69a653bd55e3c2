/*
 * Drives the menu scene through Play, covering settings toggles, language, mode and level
 * unlocking, level selection and the car shop. Checks are made on object activity, sprites, texts
 * and PlayerPrefs. Prefs are kept in a file owned by each Play and survive Restart, so several
 * tests set a pref and restart to see how the menu reads it at start. Others set a pref mid-run to
 * show that a check reads it at tap time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, level selection and the car shop (scene 0).</summary>
public class MenuTests {
	[Fact]
	public void Money_is_300_at_the_first_launch_and_the_saved_balance_later () {
		var play = new Play ();
		// A fresh Play starts on an empty pref store, and the menu shows 300.
		Assert.Equal ("300", play.Text ("Moneytext"));
		PlayerPrefs.SetInt ("MoneyT", 1234);
		// The menu reads MoneyT when it loads, so the saved balance shows only after the restart.
		Assert.Equal ("1234", play.Restart ().Text ("Moneytext"));
	}

	[Fact]
	public void Settings_panel_opens_and_closes () {
		var play = new Play ("tap Settings");
		Assert.True (play.On ("SettingPanel"));
		Assert.False (play.Do ("tap SettingBack").On ("SettingPanel"));
	}

	[Fact]
	public void Vibration_toggle_is_saved_and_mutes_the_cone_hit_vibration () {
		var play = Play.Level ("hit Cone", "tap Pause", "tap MainMenu", "tap Settings", "tap ControllingVibration");
		// One tap turns vibration off: the sprite shows VibrationCross and Vibration is saved as
		// 1.
		Assert.Equal (("VibrationCross", 1), (play.Sprite ("Vibration"), play.Pref ("Vibration")));
		play.Do (Play.Drift).Do ("tap SelectLevl3", "tap PlayLevel", "hit Cone", "tap Pause", "tap MainMenu");
		// The count stays at 1: the only vibrate is the one from the hit made before the toggle.
		Assert.Equal (1, play.Count ("[vibrate]"));
		// Two taps in the reloaded menu end on VibrationTick with Vibration saved as 0.
		play.Do ("tap Settings", "tap ControllingVibration", "tap ControllingVibration");
		Assert.Equal (("VibrationTick", 0), (play.Sprite ("Vibration"), play.Pref ("Vibration")));
	}

	[Fact]
	public void Sound_off_mutes_the_menu_music_and_the_game_sound () {
		var play = Play.Unlocked ("tap Settings", "tap ControllingSound");
		// Turning the sound off saves Sound as 1 and disables the menu music at once.
		Assert.Equal ((1, "SoundCross", false), (play.Pref ("Sound"), play.Sprite ("Sound"), play.Get<AudioSource> ("MainMenuMusic").enabled));
		Assert.False (play.Do ("tap SelectLevl3", "tap PlayLevel").Get<AudioSource> ("GameSound").enabled);
		// Game sound stays off in the tutorial scene too, which is reached through the practice
		// mode.
		Assert.False (play.Do ("tap Pause", "tap MainMenu").Do (Play.Practice).Do ("tap SelectLevl1").Get<AudioSource> ("GameSound").enabled);
		// After a restart, one more tap turns the sound back on, and the tutorial's game sound is
		// enabled.
		Assert.True (play.Restart ().Do ("tap Settings", "tap ControllingSound").Do (Play.Practice).Do ("tap SelectLevl1").Get<AudioSource> ("GameSound").enabled);
	}

	[Fact]
	public void Each_control_mode_clears_the_other_two () {
		var play = new Play ("tap Settings", "tap Steering");
		// The three control prefs act as one choice: setting one clears the other two.
		Assert.Equal ((1, 0, 0), (play.Pref ("Steering"), play.Pref ("Tilt"), play.Pref ("Arrow")));
		play.Do ("tap Tilt");
		Assert.Equal ((0, 1, 0), (play.Pref ("Steering"), play.Pref ("Tilt"), play.Pref ("Arrow")));
		play.Do ("tap Arrows");
		Assert.Equal ((0, 0, 1), (play.Pref ("Steering"), play.Pref ("Tilt"), play.Pref ("Arrow")));
	}

	[Fact]
	public void Language_switches_the_menu_at_once_and_the_level_follows () {
		var play = Play.Unlocked ("tap Chineese");
		// Sprites switch as soon as the language is tapped, with no reload.
		Assert.Equal ("PlayMainMenuBtnChineeseImage", play.Sprite ("PlayMainMenuBtn"));
		Assert.True (play.On ("PractiseModeChineeseText") && !play.On ("PractiseModeEngText"));
		// The language choice carries into the level, whose next button shows the Chinese image.
		Assert.Equal ("NextBtnImageChineese", play.Do ("tap SelectLevl3", "tap PlayLevel").Sprite ("NextBtn"));
		Assert.Equal ("PlayMainMenuBtnEngImage", play.Do ("tap Pause", "tap MainMenu", "tap English").Sprite ("PlayMainMenuBtn"));
	}

	[Fact]
	public void Play_opens_the_modes_and_asks_for_the_interstitial_once_a_menu_visit () {
		var play = new Play ("tap Play");
		Assert.True (play.On ("ScrollViewMode"));
		// Tapping Play sets the interstitial flag to 1.
		Assert.Equal (1, play.Pref ("Intestritial"));
		// The flag is cleared by hand, so the second tap can show whether Play sets it again.
		PlayerPrefs.SetInt ("Intestritial", 0);
		Assert.False (play.Do ("tap BackFromScrollViewMode").On ("ScrollViewMode"));
		// A second Play tap in the same menu visit leaves the flag at 0.
		Assert.Equal (0, play.Do ("tap Play").Pref ("Intestritial"));
		// After a restart, the first Play tap sets the flag again.
		Assert.Equal (1, play.Restart ().Do ("tap Play").Pref ("Intestritial"));
	}

	[Fact]
	public void Drift_modes_open_only_once_unlocked () {
		var play = new Play ("tap Play", "tap ShowPractiseMood");
		Assert.True (play.On ("PractiseMood") && play.On ("LevelSelectMode"));
		// With no progress saved, neither drift mode opens LevelSelectMode.
		Assert.False (play.Do ("tap LevelPracticeModeBack", "tap ShowDriftMood", "tap ShowDriftStuntMood").On ("LevelSelectMode"));
		// Set without a restart, so the drift mode check must read the pref at tap time.
		PlayerPrefs.SetInt ("LevelT1.0", 1);
		Assert.True (play.Do ("tap ShowDriftMood").On ("DriftMood"));
		Assert.False (play.Do ("tap LevelDriftModeBack", "tap ShowDriftStuntMood").On ("DriftStuntMood"));
		// Clearing Level1.8 is what opens the stunt mode.
		PlayerPrefs.SetInt ("Level1.8", 1);
		Assert.True (play.Do ("tap ShowDriftStuntMood").On ("DriftStuntMood"));
		Assert.False (play.Do ("tap LevelDriftStuntModeBack").On ("DriftStuntMood"));
	}

	[Fact]
	public void Escape_asks_before_the_game_quits () {
		var play = new Play ("key Escape");
		Assert.True (play.On ("Exit"));
		Assert.False (play.Do ("tap NoQuit").On ("Exit"));
		// YesQuit stops the host, so Running turns false.
		Assert.False (play.Do ("key Escape", "tap YesQuit").Host.Running);
	}

	[Fact]
	public void Share_and_More_open_their_pages () {
		var play = new Play ("tap Share", "tap More");
		// Each of the two taps prints one url line beginning with http.
		Assert.Equal (2, play.Count ("[url] http"));
	}

	[Fact]
	public void Locks_of_cleared_levels_and_modes_are_hidden_at_start () {
		var play = new Play ();
		foreach (var level in new[] { "LevelT1.0", "Level1.1", "Level1.8", "Level2.8" })
			PlayerPrefs.SetInt (level, 1);
		// The restart makes the menu read the saved progress as it starts.
		play.Restart ();
		Assert.All (new[] { "Lock1[0]", "Lock2[0]", "Lock2[7]", "Lock3[8]", "DriftModeLock", "LevlUnlockMsg", "StuntModeLock", "LevlUnlockMsg2" }, n => Assert.False (play.On (n)));
		// These locks stay shown, so only the locks tied to the saved levels are hidden.
		Assert.True (play.On ("Lock2[1]") && play.On ("Lock3[0]"));
	}

	[Fact]
	public void First_tutorial_always_loads_and_the_second_after_the_first () {
		var play = new Play (Play.Practice).Do ("tap SelectLevl2");
		// Without LevelT1.0, the second tutorial does not load and the scene stays at 0.
		Assert.Equal (0, Application.loadedLevel);
		play.Do ("tap SelectLevl1");
		Assert.Equal (1, Application.loadedLevel);
		PlayerPrefs.SetInt ("LevelT1.0", 1);
		play.Restart ().Do (Play.Practice).Do ("tap SelectLevl2");
		// After the first tutorial is saved and the menu restarted, SelectLevl2 loads scene 2.
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Selecting_a_level_opens_the_car_panel_for_it () {
		var play = Play.Unlocked ("tap SelectLevl3");
		Assert.True (play.On ("CarSelectionPanel") && play.On ("SecondCamera") && play.On ("PlayerCar"));
		// Opening the car panel switches the canvas to camera space. Closing it returns the canvas
		// to overlay.
		Assert.Equal (RenderMode.ScreenSpaceCamera, play.Get<Canvas> ("canvas").renderMode);
		// SelectLevl3 stands for Lvl1.1. Below, SelectLevl4 stands for Lvl1.2 and SelectLevl17 for
		// Lvl2.0.
		Assert.Equal ("Lvl1.1", play.Get<LevelSelector> ("LevelSelector").Levelname);
	}

	[Fact]
	public void A_level_stays_closed_until_the_one_before_it_is_cleared () {
		var play = Play.Unlocked ();
		PlayerPrefs.SetInt ("Level1.8", 1);
		// With only Level1.8 saved, neither level opens: SelectLevl4 needs Level1.1, and
		// SelectLevl27 also needs Level2.8, as the last-level test shows.
		Assert.False (play.Do ("tap SelectLevl4", "tap ShowDriftStuntMood", "tap SelectLevl27").On ("CarSelectionPanel"));
		PlayerPrefs.SetInt ("Level1.1", 1);
		Assert.True (play.Do ("tap SelectLevl4").On ("CarSelectionPanel"));
		Assert.Equal ("Lvl1.2", play.Get<LevelSelector> ("LevelSelector").Levelname);
		Assert.Equal ("Lvl2.0", play.Do ("tap SelectLevl17").Get<LevelSelector> ("LevelSelector").Levelname);
	}

	[Fact]
	public void Browsing_shows_one_car_with_its_price_and_selects_it () {
		var play = Play.Unlocked ("tap SelectLevl3", "tap RightCars");
		Assert.True (play.On ("RedCar") && !play.On ("PlayerCar"));
		Assert.Equal ("Price:800$", play.Text ("MoneyRedCar"));
		Assert.True (play.On ("Buybtn") && !play.On ("PlayLevelbtn"));
		// Browsing one car to the right sets Red and clears BMWRED, the flag of the first car.
		Assert.Equal ((1, 0), (play.Pref ("Red"), play.Pref ("BMWRED")));
	}

	[Fact]
	public void The_car_arrows_wrap_around_both_ways () {
		var play = Play.Unlocked ("tap SelectLevl3", "tap LeftCars");
		// Going left from the first car wraps to the last one, Benz, priced 5000.
		Assert.True (play.On ("Benz") && !play.On ("PlayerCar"));
		Assert.Equal ("Price:5000$", play.Text ("MoneyRedCar"));
		play.Do ("tap RightCars");
		// Going right from Benz wraps back to the first car, which needs no purchase, so
		// PlayLevelbtn shows.
		Assert.True (play.On ("PlayerCar") && !play.On ("Benz") && play.On ("PlayLevelbtn") && !play.On ("Buybtn"));
		Assert.Equal ((1, 0), (play.Pref ("BMWRED"), play.Pref ("Benz")));
	}

	[Fact]
	public void Buying_takes_the_price_and_keeps_the_car () {
		var play = Play.Unlocked ();
		PlayerPrefs.SetInt ("MoneyT", 1000);
		play.Do ("tap SelectLevl3", "tap RightCars", "tap Buy");
		// Paying 800 from 1000 leaves 200, and RedCarBought records the purchase.
		Assert.Equal ((200, 1), (play.Pref ("MoneyT"), play.Pref ("RedCarBought")));
		Assert.Equal ("200", play.Text ("Moneytext"));
		Assert.True (play.On ("PlayLevelbtn") && !play.On ("Buybtn"));
		play.Do ("tap LeftCars", "tap RightCars");
		// A bought car shows an empty price text when browsed again.
		Assert.Equal ("", play.Text ("MoneyRedCar"));
	}

	[Fact]
	public void Buying_with_too_little_money_changes_nothing () {
		var play = Play.Unlocked ("tap SelectLevl3", "tap RightCars", "tap RightCars", "tap Buy");
		// Two steps right reach the silver car. 300 is too little for it, so money and the bought
		// flag stay unchanged.
		Assert.Equal ((300, 0), (play.Pref ("MoneyT"), play.Pref ("SilverCarBought")));
		Assert.True (play.On ("Buybtn") && !play.On ("PlayLevelbtn"));
	}

	[Fact]
	public void An_unbought_car_cannot_be_played_until_bought () {
		var play = Play.Unlocked ("tap SelectLevl3", "tap LeftCars", "tap PlayLevel");
		// The PlayLevel button is hidden for an unbought car, so the tap finds no button and
		// reports that instead of loading.
		Assert.Equal ((0, 1), (Application.loadedLevel, play.Count ("no button for PlayLevel")));
		PlayerPrefs.SetInt ("MoneyT", 5000);
		// With 5000 the Benz is bought, PlayLevel shows, and the level starts with the Benz as the
		// car.
		Assert.True (play.Do ("tap Buy", "tap PlayLevel").On ("Benz"));
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void Play_loads_the_chosen_level_behind_the_loading_spinner () {
		var play = Play.Unlocked ();
		PlayerPrefs.SetInt ("Level1.14", 1);
		// The button is fetched before the load, so the check below reads the menu object after
		// PlayLevel.
		var left = play.Do ("tap SelectLevl26").Get<Button> ("LeftBtn");
		play.Do ("tap PlayLevel");
		// With Level1.14 saved, SelectLevl26 opens, and PlayLevel loads Level1.15.
		Assert.Equal ("Level1.15", Application.loadedLevelName);
		Assert.Equal (1, play.Count ("[activity indicator]"));
		Assert.False (left.enabled);
	}

	[Fact]
	public void Back_closes_the_car_panel_and_reopens_on_the_first_car () {
		var play = Play.Unlocked ("tap SelectLevl3", "tap RightCars", "tap CarSelectionBack");
		Assert.False (play.On ("CarSelectionPanel") || play.On ("RedCar"));
		Assert.Equal (RenderMode.ScreenSpaceOverlay, play.Get<Canvas> ("canvas").renderMode);
		play.Do ("tap SelectLevl3");
		Assert.True (play.On ("PlayerCar") && !play.On ("RedCar"));
		// Reopening the panel resets the choice to the first car, with BMWRED set again and Red
		// cleared.
		Assert.Equal ((1, 0), (play.Pref ("BMWRED"), play.Pref ("Red")));
	}
}
