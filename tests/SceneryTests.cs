/*
 * Checks scenery that moves by itself. The menu car is placed at 8 and 13 seconds, the intro car's
 * tyres turn 10 degrees a frame at 12 seconds into level 1.1, and a character stands near z 7.
 */
using UnityEngine;
using Xunit;

/// <summary>The scenery that moves by itself in the menu and in a level.</summary>
public class SceneryTests {
	[Fact]
	public void The_menu_car_loops_and_turns_the_tyres_spin_and_the_character_stops_at_its_spot () {
		var play = new Play ("wait 8");
		Assert.Equal ((10f, 80f), (play ["MenuCar"].transform.position.x, (float)System.Math.Round (play ["MenuCar"].transform.eulerAngles.y)));
		var car = play.Do ("wait 5") ["MenuCar"].transform.position;
		Assert.True (car.x == 0 && car.z > 0 && car.z < 10);
		PlayerPrefs.SetInt ("LevelT1.0", 1);
		play.Do (Play.Drift).Do ("tap SelectLevl3", "tap PlayLevel", "wait 12");
		var tyres = play ["IntroCar"].transform.eulerAngles.x;
		// The modulo keeps the expected angle within 0..360, the same range as eulerAngles.
		Assert.Equal ((tyres + 10) % 360, play.Do ("wait 0") ["IntroCar"].transform.eulerAngles.x);
		Assert.InRange (play ["MovingCharacter"].transform.position.z, 7, 7.1f);
	}
}
