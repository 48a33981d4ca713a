/*
 * Drives the main menus of scenes 0 and 5 and the level selection of scene 4 by clicks and key
 * presses at screen points. It checks the logged sounds, buttons and events and the MusicOn and
 * SoundOn settings.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3: the two main menus and the level selection.</summary>
public class MenuTests {

	[Fact]
	public void PlayButtonPlayShowsIndicatorLoadsLevelSelectionAndRequestsAd() {
		Play.From(0);
		// Opening the menu leaves both settings stored as the text True.
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		string shown = Host.Run("click 300 370");
		Assert.Contains("sound buttonClick", shown);
		Assert.Contains("activity indicator started", shown);
		Assert.Contains("scene loaded 4", shown);
		Assert.Contains("ad requested", shown);
	}

	[Fact]
	public void PlayButtonEmptyClickChangesNothingAndMoreAppsOpensDeveloperPage() {
		Play.From(0);
		// Logged events begin with an asterisk, as in "* quit", so the absence of any means a
		// click on empty space raised no event.
		Assert.DoesNotContain("*", Host.Run("click 5 5"));
		Assert.Contains("url opened https://play.google.com/store/apps/developer?id=ExampleStudio", Host.Run("click 300 560"));
	}

	[Fact]
	public void PlayButtonSettingsMusicOffMutesSoundOffSilencesClicksAndCloseReturns() {
		string shown = Play.From(0, "click 300 460");
		Assert.Contains("texture texDialogue", shown);
		shown = Host.Run("click 250 480");
		Assert.Contains("listener volume 0", shown);
		Assert.Contains("button \"Music_Off_Btn\"", shown);
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Contains("button \"Sound_Off_Btn\"", Host.Run("click 450 480"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		shown = Host.Run("click 630 350");
		Assert.Contains("button \"Settings\"", shown);
		// With sound off, reopening settings must log no sound at all.
		Assert.DoesNotContain("sound", Host.Run("click 300 460"));
	}

	[Fact]
	public void PlayButtonEscapeOpensQuitDialogThatCancelsOrQuitsWithAd() {
		Play.From(0);
		Assert.Contains("texture texQuit", Host.Run("press Escape"));
		Assert.Contains("button \"Settings\"", Host.Run("click 450 470"));
		Host.Run("press Escape");
		string shown = Host.Run("click 250 470");
		Assert.Contains("* quit", shown);
		Assert.Contains("ad requested", shown);
	}

	[Fact]
	public void MenuPlayLoadsLevel2WithIndicator() {
		string shown = Play.From(5, "click 600 170");
		Assert.Contains("activity indicator started", shown);
		Assert.Contains("scene loaded 2", shown);
	}

	[Fact]
	public void MenuTogglesSoundMoreAppsOpensStoreSearchAndQuitDialog() {
		Play.From(5);
		Assert.Contains("hidden MenuMusic", Host.Run("click 260 150"));
		Assert.Contains("button \"Sound_Off_Btn\"", Host.Run("click 80 150"));
		string shown = Play.From(5, "click 260 150", "click 260 600");
		Assert.Equal(1, Play.Times(shown, "sound buttonClick"));
		Assert.Contains("url opened https://play.google.com/store/search?q=drasadex&c=apps", shown);
		Assert.Contains("sound buttonClick", Host.Run("click 80 600"));
		Assert.Contains("texture texQuit", Host.Run("press Escape"));
		// Cancelling the quit dialog returns to the menu, whose Share button is drawn again.
		Assert.Contains("button \"Share_Btn\"", Host.Run("click 800 450"));
		Host.Run("press Escape");
		Assert.Contains("* quit", Host.Run("click 400 450"));
	}

	[Fact]
	public void LevelSelectionBackAndLevel1WithAdsLevel2Locked() {
		string shown = Play.From(4);
		// Level 2 is locked on a fresh selection screen: a lock image at 474,144 stands where the
		// button would be, so the click at 550 200 loads nothing.
		Assert.Contains("texture level2lock 474,144", shown);
		Assert.DoesNotContain("button \"level2\"", shown);
		Assert.DoesNotContain("scene loaded", Host.Run("click 550 200"));
		shown = Host.Run("click 300 200");
		Assert.Contains("scene loaded 1", shown);
		Assert.Contains("ad requested", shown);
		// A new start, so the back button at 60 60 is tried on a clean selection screen.
		shown = Play.From(4, "click 60 60");
		Assert.Contains("scene loaded 0", shown);
		Assert.Contains("ad requested", shown);
	}
}
