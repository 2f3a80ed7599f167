/*
 * Sets up five ad networks in Start and shows their ads: AdMob, Unity Ads, Heyzap, StartApp and
 * Vungle, using the IDs set on the component. Public methods either show one network's ad or try
 * the networks in a fixed order and show the first one that is ready. After AdMob, Heyzap,
 * StartApp or Vungle shows an ad, the code asks for the next ad right away so one is waiting for
 * the next call. Unity Ads is shown without that step. Start must run before any show method is
 * called.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using admob;
using Heyzap;
using StartApp;
using System.Collections.Generic;

public class GambitADS : MonoBehaviour
{
	public string unityID;
	public string admobBannerID;
	public string admobInterID;
	public string heyzapId;
	public string vungleAppID;
	public string vunglePlacementID;
	private bool once;

	void Start ()
	{         
		// Setting the ad unit IDs comes first, because loadInterstitial on the singleton needs the
		// interstitial ID.
		admob.Admob.Instance().initAdmob(admobBannerID, admobInterID);
		admob.Admob.Instance().loadInterstitial();
		UnityEngine.Advertisements.Advertisement.Initialize(unityID);
		global::Heyzap.HeyzapAds.Start(heyzapId, HeyzapAds.FLAG_NO_OPTIONS);
		// Fetch Heyzap ad..
		global::Heyzap.HZInterstitialAd.Fetch();
		global::StartApp.StartAppWrapper.init ();
		global::StartApp.StartAppWrapper.loadAd ();
		// The splash is requested after init and loadAd have run for StartApp.
		global::StartApp.StartAppWrapper.showSplash ();
		// IntializedVungle
		Dictionary <string, bool> placements = new Dictionary <string, bool> ();
		// Vungle.init takes an array of placements, so this one placement is copied out of the
		// dictionary keys into an array with one element. A null vunglePlacementID makes Add
		// throw, and Start stops before Vungle is set up.
		placements.Add (vunglePlacementID, false);
		string[] placementId = new string[placements.Keys.Count];
		placements.Keys.CopyTo (placementId, 0);
		Vungle.init (vungleAppID, placementId);
		// The ad is loaded right after init, so Vungle.isAdvertAvailable can be true the first
		// time a fallback method checks it.
		Vungle.loadAd (vunglePlacementID);
	}

	private void LoadCustomNativeTemplateAd()
	{
		AdLoader adLoader = new AdLoader.Builder(string.Empty)
			.ForCustomNativeAd(string.Empty)
				.Build();

		adLoader.LoadAd(new AdRequest.Builder().Build());
	}

	public void AdmobInter ()
	{
		// The shown ad is used up, so loading the next one right away keeps isInterstitialReady
		// true for later calls.
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().loadInterstitial();
	}

	public void AdmobBanner ()
	{
		admob.Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
	}

	public void AdmobNative ()
	{
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(640, 350), admob.AdPosition.BOTTOM_CENTER, 0, "ADMOB_NATIVE_AD_UNIT_ID", "Banner");			       
	}

	public void RemoveAdmobNative ()
	{
		// The "Banner" name must match the name that AdmobNative passes, or nothing is removed.
		admob.Admob.Instance().removeNativeBanner("Banner");
	}

	public void Unity ()
	{
		// Nothing checks IsReady here, unlike in the fallback methods.
		UnityEngine.Advertisements.Advertisement.Show ();
	}

	public void Heyzap ()
	{
		global::Heyzap.HZInterstitialAd.Show ();
		global::Heyzap.HZInterstitialAd.Fetch();
	}

	public void StartApp ()
	{
		global::StartApp.StartAppWrapper.showAd ();
		global::StartApp.StartAppWrapper.loadAd ();
	}

	public void VungleAD ()
	{
		Vungle.playAd (vunglePlacementID);
		Vungle.loadAd (vunglePlacementID);
	}

	// Use this when game over..
	public void GameOverAds ()
	{
		// Order of checks is Heyzap, AdMob, Unity, Vungle, then StartApp. For example, if Heyzap
		// has no ad but AdMob is ready, AdMob's ad is shown and a new one is loaded.
		if (global::Heyzap.HZInterstitialAd.IsAvailable ()) {
			global::Heyzap.HZInterstitialAd.Show ();
			global::Heyzap.HZInterstitialAd.Fetch ();
			once = true;
		} else if (admob.Admob.Instance().isInterstitialReady()) {
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
			once = true;
		} else if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();
			once = true;
		} else if (Vungle.isAdvertAvailable (vunglePlacementID)) {
			Vungle.playAd (vunglePlacementID);
			Vungle.loadAd (vunglePlacementID);
			once = true;
		} else {
			// StartApp is shown without a readiness check when no other network reports a ready
			// ad.
			global::StartApp.StartAppWrapper.showAd ();
			global::StartApp.StartAppWrapper.loadAd ();
			once = true;
		}
	}

	public void LevelCompleteAds ()
	{
		// Order of checks is Unity, Vungle, AdMob, Heyzap, then StartApp, with Heyzap moved to
		// fourth place.
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();
			once = true;
		} else if (Vungle.isAdvertAvailable (vunglePlacementID)) {
			Vungle.playAd (vunglePlacementID);
			Vungle.loadAd (vunglePlacementID);
			once = true;
		} else if (admob.Admob.Instance().isInterstitialReady()) {
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
			once = true;
		} else if (global::Heyzap.HZInterstitialAd.IsAvailable ()) {
			global::Heyzap.HZInterstitialAd.Show ();
			global::Heyzap.HZInterstitialAd.Fetch ();
			once = true;
		} else {
			global::StartApp.StartAppWrapper.showAd ();
			global::StartApp.StartAppWrapper.loadAd ();
			once = true;
		}
	}

	public void PauseGameAds ()
	{
		// Same order as LevelCompleteAds, but once is not set.
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();
		} else if (Vungle.isAdvertAvailable (vunglePlacementID)) {
			Vungle.playAd (vunglePlacementID);
			Vungle.loadAd (vunglePlacementID);
		} else if (admob.Admob.Instance().isInterstitialReady()) {
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		} else if (global::Heyzap.HZInterstitialAd.IsAvailable ()) {
			global::Heyzap.HZInterstitialAd.Show ();
			global::Heyzap.HZInterstitialAd.Fetch ();
		} else {
			global::StartApp.StartAppWrapper.showAd ();
			global::StartApp.StartAppWrapper.loadAd ();
		}
	}
}
