/*
 * Checks the main menu and what surrounds it: settings and link buttons, the music object across
 * scenes, the loading screen and the ad calls, each from a fresh host sitting on scene 0. Checks
 * read the lines the menus print, including those printed while the host was built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Player
{
	[Fact]
	public void MainMenuSettingsAndLinks ()
	{
		Assert.Contains ("Unity Ads: Initialize", start);
		// Low lives on the settings panel, which isn't open yet.
		Assert.Contains ("Low can't be clicked", Do ("click Low"));
		Do ("click Settings");
		Assert.True (Active ("SettingsPanel") && !Active ("MainMenuPanel"));
		// Each quality button sets its level, 0, 3 or 5, and leaves exactly its own tick active.
		foreach (var (button, level, tick) in new [] { ("Low", 0, "LowTick"), ("Medium", 3, "MediumTick"), ("High", 5, "HighTick") }) {
			Do ("click " + button);
			Assert.Equal (level, QualitySettings.GetQualityLevel ());
			Assert.Equal (new [] { tick }, new [] { "LowTick", "MediumTick", "HighTick" }.Where (Active));
		}
		Do ("click SoundOff");
		Assert.True (AudioListener.pause && Active ("SoundoffTick") && !Active ("SoundOnTick"));
		Do ("click SoundOn");
		Assert.True (!AudioListener.pause && Active ("SoundOnTick"));
		// Link buttons print the address they open; close returns to the main menu.
		Assert.Contains ("open http://studio.example/privacy-policy/", Do ("click PrivacyPolicy"));
		Do ("click close");
		Assert.True (Active ("MainMenuPanel") && !Active ("SettingsPanel"));
		Assert.Contains ("open https://play.google.com/store/apps/details", Do ("click RateUs"));
		Assert.Contains ("open https://play.google.com/store/apps/dev", Do ("click MoreGames"));
		Do ("click Play");
		Assert.Equal (1, Scene);
	}

	[Fact]
	public void MusicOutlivesMenusAndStopsInLevels ()
	{
		var music = Find ("Music");
		Do ("click Play", "click Back", "wait 5");
		Assert.Equal (0, Scene);
		// Returning to the menu keeps exactly one Music object, and the original still tests true,
		// so it wasn't destroyed and replaced.
		Assert.Single (Engine.scene, g => g.name == "Music");
		Assert.True (music);
		Do ("click Play", "click selectBike01", "click Level01", "wait 5");
		Assert.Equal (3, Scene);
		Assert.DoesNotContain (Engine.scene, g => g.name == "Music");
	}

	[Fact]
	public void LoadingScreenPulsesForFiveSecondsThenLoads ()
	{
		Do ("click Play", "click Back");
		// Back from bike selection goes to the loading screen, scene 18, whose image alpha changes
		// as it pulses; it loads scene 0 between 4.8 and 5.1 seconds.
		Assert.Equal (18, Scene);
		var image = Find ("LoadingImage").GetComponent<UnityEngine.UI.Image> ();
		var alpha = image.color.a;
		Do ("wait 4.8");
		Assert.Equal (18, Scene);
		Assert.NotEqual (alpha, image.color.a);
		Do ("wait 0.3");
		Assert.Equal (0, Scene);
	}

	[Fact]
	public void AdsManagerReachesEveryNetwork ()
	{
		foreach (var init in new [] { "admob: initAdmob", "admob: loadInterstitial", "Heyzap: Start", "StartApp: init", "Vungle: init" })
			Assert.Contains (init, start);
		foreach (var (call, line) in new [] { ("AdmobInter", "admob: showInterstitial"), ("AdmobBanner", "admob: showBannerRelative"), ("AdmobNative", "admob: showNativeBannerRelative"), ("RemoveAdmobNative", "admob: removeNativeBanner"), ("Unity", "Unity Ads: Show"), ("Heyzap", "Heyzap: Show"), ("StartApp", "StartApp: showAd"), ("VungleAD", "Vungle: playAd") })
			Assert.Contains (line, Do ("click " + call));
		// The three combined ad calls each ask two networks whether an ad is available, get false
		// from both, and fall back to showing one from a third.
		foreach (var call in new [] { "GameOverAds", "LevelCompleteAds", "PauseGameAds" }) {
			var output = Do ("click " + call);
			Assert.Contains ("Heyzap: IsAvailable -> false", output);
			Assert.Contains ("Vungle: isAdvertAvailable VUNGLE_PLACEMENT_ID -> false", output);
			Assert.Contains ("StartApp: showAd", output);
		}
	}
}
