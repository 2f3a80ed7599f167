/*
 * Shows an interstitial and a top banner and clears other screens' banners. After timer seconds (5
 * by default), it removes its own banner and loads the scene held in the static leveltoload.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public static int leveltoload = 0;
	public float timer = 5;
	// Use this for initialization
	void Start ()
	{
		// Keeps Time.deltaTime nonzero, so the countdown cannot stall after a paused scene.
		Time.timeScale = 1;
		admob.Admob.Instance().loadInterstitial();
		// use this to show Interstitial Ad
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner, admob.AdPosition.TOP_CENTER, 0, "LoadingBanner");

		admob.Admob.Instance().removeBanner("MainMenuBanner");
		admob.Admob.Instance().removeBanner("BikeSelectionBanner");
		admob.Admob.Instance().removeBanner("LevelBanner");
		admob.Admob.Instance().removeBanner("GamePlaySmallLarge");
		admob.Admob.Instance().removeBanner("GamePlaySmallBanner");
	}

	void Update ()
	{
		if (timer >= 0) {
			timer -= Time.deltaTime;
		}
		if (timer <= 0) {
			admob.Admob.Instance().removeBanner("LoadingBanner");
			Application.LoadLevel (leveltoload);
		}
	}
}
