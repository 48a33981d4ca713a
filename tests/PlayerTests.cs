/*
 * Drives the game through the Play helpers and checks the printed event log (labels, sounds,
 * textures, and objects created, shown, hidden or destroyed) along with static game state such as
 * PlayerProperties.playerHealth, PlayerFire.counterDied2, PlayerPrefs and the main camera's field
 * of view. Play.From restarts a scene, clearing PlayerFire.isPause, while Host.Run and Play.Then
 * continue from wherever the last command left off, so the order of commands inside a test
 * matters. Tests share this static state, which is why test parallelization is turned off for the
 * assembly.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 6 and 7: the player's weapons, hits, score, pause and game over, and the rocket shell.</summary>
public class PlayerTests {

	[Fact]
	public void PlayerStartsAtFullHealthWithMachineGunAndHud() {
		string shown = Play.From(2);
		Assert.Equal(1000, PlayerProperties.playerHealth);
		// The HUD labels pair rounds left with spare rounds: 30 / 90 for the machine gun, 8 / ∞
		// for the pistol and 8 / 8 for the rocket launcher.
		Assert.Contains("label \"30 / 90\"", shown);
		Assert.Contains("label \"8 / ∞\"", shown);
		Assert.Contains("label \"8 / 8\"", shown);
		Assert.Contains("label \"Score : 0\"", shown);
		Assert.Contains("texture clockFG 151,71 194x-18", shown);
		Assert.NotNull(GameObject.Find("GunMachine"));
		Assert.Null(GameObject.Find("GunTT"));
	}

	[Fact]
	public void MachineGunFiresThirtyThenReloadsFromSpareForFourSeconds() {
		// Holding fire for 3.4 seconds empties the 30-round magazine, and the reload takes 30
		// rounds from the 90 spare, which leaves 30 / 60.
		string shown = Play.From(2, "hold F 3.4");
		Assert.Equal(30, Play.Times(shown, "sound FireSound"));
		Assert.Contains("sound ReloadSound", shown);
		Assert.Contains("label \"30 / 60\"", shown);
		Assert.Contains("sound metalSound", shown);
		// Holding fire for half a second during the four-second reload produces no shots.
		Assert.DoesNotContain("FireSound", Host.Run("hold F 0.5"));
		Assert.Contains("sound FireSound", Play.Then("wait 3.7", "press F"));
	}

	[Fact]
	public void ScopeSwitchesFieldOfViewWithOverlay() {
		string shown = Play.From(2, "click 1220 330");
		Assert.Contains("texture snipper 0,0 1280x720", shown);
		Assert.Equal(10, Camera.main.fieldOfView);
		// A second click at the same spot removes the overlay and sets the field of view back to
		// 40.
		Assert.DoesNotContain("texture snipper", Host.Run("click 1220 330"));
		Assert.Equal(40, Camera.main.fieldOfView);
	}

	[Fact]
	public void PistolFiresEightAndReloadsRocketLauncherFiresOneASecondThenClicksEmpty() {
		string shown = Play.From(2, "click 100 230");
		Assert.Contains("shown GunTT", shown);
		Assert.Contains("hidden GunMachine", shown);
		shown = Host.Run("hold F 2.6");
		// Host.Run folds repeated events into one "(x8)" line, and Play.Times counts that suffix.
		Assert.Contains("sound TTFireSound (x8)", shown);
		Assert.Contains("label \"8 / ∞\"", shown);
		shown = Host.Run("click 100 340");
		Assert.Contains("shown RL", shown);
		Assert.Contains("hidden GunTT", shown);
		shown = Host.Run("hold F 0.2");
		Assert.Equal(1, Play.Times(shown, "created Rocket(Clone)"));
		Assert.Contains("label \"7 / 8\"", shown);
		// The launcher fires one rocket a second, so eight seconds are enough to spend the seven
		// left and then click empty.
		shown = Host.Run("hold F 8");
		Assert.Equal(7, Play.Times(shown, "created Rocket(Clone)"));
		Assert.Contains("label \"0 / 8\"", shown);
		Assert.Contains("sound EmptyBurstSound", shown);
	}

	[Fact]
	public void EnemiesDieOnTheSecondHitForTenPointsEach() {
		// After eight seconds a soldier is in range. The first hit leaves the score at 0 and the
		// soldier alive.
		string shown = Play.From(2, "wait 8", "press F", "wait 0.2");
		Assert.Contains("label \"Score : 0\"", shown);
		Assert.NotNull(GameObject.Find("Soldier3"));
		shown = Host.Run("press F");
		Assert.Contains("label \"Score : 10\"", shown);
		Assert.True(GameObject.Find("Soldier3").animation.isPlaying);
		Assert.Contains("destroyed Soldier3", Host.Run("wait 4"));
		Assert.Contains("label \"Score : 10\"", Play.From(2, "wait 8", "click 100 450", "press F", "wait 0.2", "press F"));
		// In level 1 the burst hits both soldiers, for 2 × 10 = 20.
		Assert.Contains("label \"Score : 20\"", Play.From(1, "wait 24", "hold F 1.5"));
		// Play.From does not reset counterDied2, so the test reads it first and expects it to go
		// up by one when level 2 is cleared. The six kills there (two in the camp and four behind
		// the container) give 6 × 10 = 60.
		int levelEnemies = PlayerFire.counterDied2;
		Assert.Contains("label \"Score : 60\"", Play.From(2, Play.ClearLevel2));
		Assert.Equal(levelEnemies + 1, PlayerFire.counterDied2);
	}

	[Fact]
	public void GunOnDirtAndMetalRocketsOnMetalDrumAndTank() {
		string shown = Play.From(1, Play.ClearLevel1);
		Assert.Contains("centre of view: Hill (Plane)", shown);
		shown = Play.Then("click 100 450", "wait 0.2", "press F");
		Assert.Contains("print Plane", shown);
		Assert.Contains("created Effect(Clone)", shown);
		// After ClearCamp the helicopter is in view, so a bullet sounds metalSound and a rocket
		// leaves three effects and an explosion.
		Play.From(2, Play.ClearCamp);
		shown = Play.Then("wait 4", "press F");
		Assert.Contains("centre of view: Heli (Metal)", shown);
		Assert.Contains("sound metalSound", shown);
		shown = Play.Then("click 100 340", "press F", "wait 1.5");
		Assert.Contains("created Effect(Clone) (x3)", shown);
		Assert.Contains("sound explosionSound", shown);
		// Once level 2 is cleared, a rocket hides the drum, the tank comes into view, and a second
		// rocket destroys it.
		Play.From(2, Play.ClearLevel2);
		Play.Then("click 100 340", "wait 3");
		shown = Play.Then("press F", "wait 1");
		Assert.Contains("hidden Drum", shown);
		Assert.Contains("centre of view: Tank", shown);
		Assert.Contains("destroyed Tank", Play.Then("press F", "wait 5.5"));
	}

	[Fact]
	public void RocketShellHidesContainerWithExplosionOnlyWhileSoundIsOn() {
		Play.From(2, Play.ClearCampAndWaitForHelicopter);
		string shown = Play.Then("click 100 340", "press F", "wait 1");
		Assert.Contains("hidden Container", shown);
		Assert.Contains("hidden Rocket(Clone)", shown);
		Assert.Contains("created Effect(Clone)", shown);
		Assert.Contains("sound explosionSound", shown);
		// After the two clicks in scene 5 the same play hides the container, but no explosion
		// sound is printed.
		Play.From(5, "click 80 150", "click 600 170");
		Play.Then(Play.ClearCampAndWaitForHelicopter);
		shown = Play.Then("click 100 340", "press F", "wait 1");
		Assert.Contains("hidden Container", shown);
		Assert.DoesNotContain("explosionSound", shown);
	}

	[Fact]
	public void PauseTurnsControlsOffMutesAndRequestsOneAdThenResumeAndRestart() {
		// The one-second wait lowers health, which lets the later restart show that health goes
		// back to 1000.
		Play.From(2, "wait 1");
		Assert.True(PlayerProperties.playerHealth < 1000);
		string shown = Host.Run("press Escape");
		Assert.Contains("button \"Resume\"", shown);
		Assert.Contains("listener volume 0", shown);
		Assert.Contains("hidden JoystickBG", shown);
		Assert.Equal(1, Play.Times(shown, "ad requested: section YOUR_AD_SECTION_ID, type 1"));
		Assert.False(GameObject.Find("Player").GetComponent<FirstPersonControl>().enabled);
		shown = Host.Run("click 470 350");
		Assert.Contains("listener volume 1", shown);
		Assert.Contains("shown JoystickBG", shown);
		// Pausing again with the click at 60 60 requests no second ad.
		Assert.DoesNotContain("ad requested", Play.Then("click 60 60", "wait 1"));
		shown = Host.Run("click 600 350");
		Assert.Contains("scene loaded 2", shown);
		Assert.Equal(1000, PlayerProperties.playerHealth);
		Assert.Contains("scene loaded 0", Play.From(2, "press Escape", "click 780 350"));
	}

	[Fact]
	public void GameOverKeepsAHigherSavedBestAndOffersRestartAndMenu() {
		Play.From(2);
		PlayerPrefs.SetInt("bestScore", 100);
		// Four hundred seconds are enough for health to run out after the 10-point kill, and the
		// saved best of 100 is kept over the score of 10.
		string shown = Play.Then("wait 8", "press F", "wait 0.2", "press F", "wait 400");
		Assert.True(PlayerProperties.playerHealth <= 0);
		Assert.Contains("texture gameOver", shown);
		Assert.Contains("button \"Restart\"", shown);
		Assert.Contains("hidden JoystickBG", shown);
		Assert.Equal(1, Play.Times(shown, "ad requested: section YOUR_AD_SECTION_ID, type 1"));
		Assert.Equal(100, PlayerPrefs.GetInt("bestScore"));
		PlayerPrefs.SetInt("bestScore", 0);
		// With the saved best reset to 0, the next frame shows the current score of 10 as the
		// best.
		Assert.Contains("label \"Best   : 10\"", Host.Run("wait 0.1"));
		shown = Host.Run("click 500 350");
		Assert.Contains("scene loaded 2", shown);
		Assert.Equal(1000, PlayerProperties.playerHealth);
		Play.From(2);
		// Setting health to zero by hand brings up the game-over buttons, so the click at 700 350
		// goes to the menu, which is scene 0.
		PlayerProperties.playerHealth = 0;
		Assert.Contains("scene loaded 0", Host.Run("click 700 350"));
	}
}
