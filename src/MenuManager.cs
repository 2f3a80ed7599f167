/*
 * Runs the main menu. Start resets audio pause and time scale, starts the ad networks, shows a
 * StartApp splash and an AdMob medium-rectangle banner, and sets up one Vungle placement. Every
 * frame, Update copies AudioListener.pause and the quality level onto the tick objects, so the
 * buttons only change the setting and the ticks follow it. Settings and close switch between the
 * two panels. Play removes the menu banner by name and then loads scene 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour
{
	public GameObject SettingsPanel;
	public GameObject MainMenuPanel;
	public GameObject SoundOnTick;
	public GameObject SoundoffTick;
	public GameObject LowTick;
	public GameObject MediumTick;
	public GameObject HighTick;
	public string vungleAppID;
	public string vunglePlacementID;

	/// <summary>
	/// Awake runs before Start, so StartApp has been set up and has loaded an ad before showSplash
	/// is called.
	/// </summary>
	void Awake ()
	{
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
	}

	void Start ()
	{
		SettingsPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
		AudioListener.pause = false;
		// AudioListener.pause and Time.timeScale are global and stay as they are when a scene
		// loads, so opening the menu always clears a pause or a freeze.
		Time.timeScale = 1;
		//Show SplashBanner from StartApp
		StartApp.StartAppWrapper.showSplash ();
		UnityEngine.Advertisements.Advertisement.Initialize ("UNITY_GAME_ID");
		admob.Admob.Instance ().initAdmob ("ADMOB_BANNER_ID", "ADMOB_INTERSTITIAL_ID");
		Heyzap.HeyzapAds.Start ("HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch ();
		//Show AdmobBanner
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "MainMenuBanner");
		//Initialize Vungle ..
		Dictionary <string, bool> placements = new Dictionary <string, bool> ();
		// A null vunglePlacementID makes Add throw here, which ends Start before Vungle is set up
		// and before the LoadingBanner is removed.
		placements.Add (vunglePlacementID, false);
		string[] placementId = new string[placements.Keys.Count];
		placements.Keys.CopyTo (placementId, 0);
		Vungle.init (vungleAppID, placementId);
		Vungle.loadAd (vunglePlacementID);

		// AdMob banners are found by their string name, so this removes only a banner registered
		// as "LoadingBanner".
		admob.Admob.Instance().removeBanner("LoadingBanner");
	}
	
	
	void Update ()
	{
		// To Check Sound Tick..
		if (AudioListener.pause) {
			SoundoffTick.SetActive (true);
			SoundOnTick.SetActive (false);
		} else {
			SoundOnTick.SetActive (true);
			SoundoffTick.SetActive (false);
		}
		// To Check QualityLevel Tick..
		if (QualitySettings.GetQualityLevel () == 0) {
			LowTick.SetActive (true);
			MediumTick.SetActive (false);
			HighTick.SetActive (false);
		} else if (QualitySettings.GetQualityLevel () == 3) {
			LowTick.SetActive (false);
			MediumTick.SetActive (true);
			HighTick.SetActive (false);
		} else if (QualitySettings.GetQualityLevel () == 5) {
			LowTick.SetActive (false);
			MediumTick.SetActive (false);
			HighTick.SetActive (true);
		}
	}

	public void Play ()
	{
		// This is the name given to the banner in Start. Removing it keeps the banner off the
		// screen after the scene changes.
		admob.Admob.Instance().removeBanner("MainMenuBanner");
		Application.LoadLevel (1); 
	}

	public void Settings ()
	{
		SettingsPanel.SetActive (true);
		MainMenuPanel.SetActive (false);
	}

	public void Low ()
	{
		QualitySettings.SetQualityLevel (0);
	}

	public void Medium ()
	{
		QualitySettings.SetQualityLevel (3);
	}

	public void High ()
	{
		QualitySettings.SetQualityLevel (5);
	}
	
	public void MoreGames ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}

	public void RateUs ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
	}

	public void PrivacyPolicy ()
	{
		Application.OpenURL ("http://studio.example/privacy-policy/");
	}

	public void close ()
	{
		SettingsPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
	}

	public void SoundOn ()
	{
		// The ticks change in the next Update, because Update reads this flag.
		AudioListener.pause = false;
	}
	
	public void SoundOff ()
	{
		AudioListener.pause = true;
	}
}
