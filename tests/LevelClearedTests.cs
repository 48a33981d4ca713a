/*
 * Clears level 1 or 2 with the scripted Play.ClearLevel1, ClearLevel2 and ClearCamp runs and
 * checks the saved cleared flag, the panel's buttons and where each click leads: 780 350 is Next,
 * 470 350 replays the level and 610 350 goes to scene 0.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 4 and 5: the level-cleared panels of levels 1 and 2.</summary>
public class LevelClearedTests {

	[Fact]
	public void Level1ClearedSavesItAndNextLoadsLevel2WithAd() {
		string shown = Play.From(1, Play.ClearLevel1);
		Assert.Contains("destroyed EnemyHeli", shown);
		Assert.Contains("button \"Next\"", shown);
		Assert.Equal("true", PlayerPrefs.GetString("level1cleared"));
		shown = Host.Run("click 780 350");
		Assert.Contains("scene loaded 2", shown);
		Assert.Contains("ad requested", shown);
	}

	[Fact]
	public void Level1PanelWaitsForHelicopterThenReplayAndMenuOpenLevel2InSelection() {
		string shown = Play.From(1, "wait 22", "hold F 1.5", "wait 4");
		Assert.Contains("destroyed Soldier1", shown);
		Assert.DoesNotContain("button \"Replay\"", shown);
		// Killing the soldiers alone leaves the flag unset; an empty string is what GetString
		// gives for a missing key.
		Assert.Equal("", PlayerPrefs.GetString("level1cleared"));
		Play.Then("press F", "wait 3", "click 100 340", "press F", "wait 18");
		Assert.Contains("scene loaded 1", Host.Run("click 470 350"));
		Play.Then(Play.ClearLevel1);
		Assert.Contains("scene loaded 0", Host.Run("click 610 350"));
		// In scene 0 this click opens level selection, which now offers level2 because level 1 was
		// saved as cleared.
		Assert.Contains("button \"level2\"", Host.Run("click 300 370"));
		Assert.Contains("scene loaded 2", Host.Run("click 600 230"));
	}

	[Fact]
	public void Level2ClearedSavesItAndNextLoadsScene3WithAd() {
		string shown = Play.From(2, Play.ClearLevel2);
		Assert.Contains("destroyed Guard", shown);
		Assert.Contains("button \"Next\"", shown);
		Assert.Equal("true", PlayerPrefs.GetString("level2cleared"));
		shown = Host.Run("click 780 350");
		Assert.Contains("scene loaded 3", shown);
		Assert.Contains("ad requested", shown);
	}

	[Fact]
	public void Level2PanelNeedsTheFourEnemiesThenReplayAndMenu() {
		string shown = Play.From(2, Play.ClearCamp);
		Assert.Contains("destroyed Soldier4", shown);
		// Clearing the camp alone does not bring the panel up, even a second later.
		Assert.DoesNotContain("button \"Replay\"", Host.Run("wait 1"));
		Assert.Equal("", PlayerPrefs.GetString("level2cleared"));
		Play.From(2, Play.ClearLevel2);
		Assert.Contains("scene loaded 2", Host.Run("click 470 350"));
		Play.Then(Play.ClearLevel2);
		Assert.Contains("scene loaded 0", Host.Run("click 610 350"));
	}
}
