// Stand-ins for the ad SDKs: the admob plugin, Google Mobile Ads, Unity Ads, Heyzap, Vungle and StartApp.
// No ad network can be reached here: each call prints one line naming the network and the call,
// and every "is ready / is available" answers false.
using System;

static class AdLog
{
	public static void Call (string network, string call) => Console.WriteLine (network + ": " + call);
	public static bool No (string network, string call)
	{
		Call (network, call + " -> false");
		return false;
	}
}

namespace admob
{
	public enum AdPosition { TOP_LEFT, TOP_CENTER, MIDDLE_LEFT, BOTTOM_LEFT, BOTTOM_CENTER }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize (320, 50), MediumRectangle = new AdSize (300, 250), IABBanner = new AdSize (468, 60);
		readonly int width, height;
		public AdSize (int width, int height) { this.width = width; this.height = height; }
		public override string ToString () => width + "x" + height;
	}

	public class Admob
	{
		static readonly Admob instance = new Admob ();
		public static Admob Instance () => instance;
		public void initAdmob (string bannerID, string fullID) => AdLog.Call ("admob", "initAdmob " + bannerID + " " + fullID);
		public void loadInterstitial () => AdLog.Call ("admob", "loadInterstitial");
		public void showInterstitial () => AdLog.Call ("admob", "showInterstitial");
		public bool isInterstitialReady () => AdLog.No ("admob", "isInterstitialReady");
		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) => AdLog.Call ("admob", $"showBannerRelative {size} {position} {instanceName}");
		public void removeBanner (string instanceName) => AdLog.Call ("admob", "removeBanner " + instanceName);
		public void showNativeBannerRelative (AdSize size, AdPosition position, int marginY, string nativeID, string instanceName) => AdLog.Call ("admob", $"showNativeBannerRelative {size} {position} {instanceName}");
		public void removeNativeBanner (string instanceName) => AdLog.Call ("admob", "removeNativeBanner " + instanceName);
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdLoader
	{
		public class Builder
		{
			/// <summary>
			/// The ad unit id and the template id are ignored here, while in Google Mobile Ads the
			/// builder keeps both for the loader it builds.
			/// </summary>
			public Builder (string adUnitId) { }
			public Builder ForCustomNativeAd (string templateId) => this;
			public AdLoader Build () => new AdLoader ();
		}
		public void LoadAd (AdRequest request) => AdLog.Call ("Google Mobile Ads", "LoadAd");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId) => AdLog.Call ("Unity Ads", "Initialize " + gameId);
		public static bool IsReady () => AdLog.No ("Unity Ads", "IsReady");
		public static void Show () => AdLog.Call ("Unity Ads", "Show");
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		/// <summary>
		/// options is ignored and only the publisher id is logged; real Heyzap reads these flags at
		/// start.
		/// </summary>
		public static void Start (string publisherId, int options) => AdLog.Call ("Heyzap", "Start " + publisherId);
	}

	public static class HZInterstitialAd
	{
		public static void Fetch () => AdLog.Call ("Heyzap", "Fetch");
		public static bool IsAvailable () => AdLog.No ("Heyzap", "IsAvailable");
		public static void Show () => AdLog.Call ("Heyzap", "Show");
	}
}

public static class Vungle
{
	public static void init (string appId, string[] placements) => AdLog.Call ("Vungle", "init " + appId + " " + string.Join (",", placements));
	public static void loadAd (string placementId) => AdLog.Call ("Vungle", "loadAd " + placementId);
	public static void playAd (string placementId) => AdLog.Call ("Vungle", "playAd " + placementId);
	public static bool isAdvertAvailable (string placementId) => AdLog.No ("Vungle", "isAdvertAvailable " + placementId);
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init () => AdLog.Call ("StartApp", "init");
		public static void loadAd () => AdLog.Call ("StartApp", "loadAd");
		public static void showAd () => AdLog.Call ("StartApp", "showAd");
		public static void showSplash () => AdLog.Call ("StartApp", "showSplash");
	}
}
