/*
 * Runs a gameplay scene. Awake shows the bike chosen on the selection screen, Start resets the
 * run, and Update ties other scripts' static flags to the HUD, the timers and the end-of-run
 * panels. The flow is: pick a controller, then ClickOK; count down until GoSignal is active; play;
 * then complete or fail. On completion or failure, after a delay, collected coins are added to
 * saved Cash, a panel appears, time freezes and an interstitial ad is tried. Pause, Resume and the
 * scene-change methods swap the small and large banner ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;

public class GameManager : MonoBehaviour {

	public static bool ActivateChar01;
	public static bool ActivateChar02;
	public static bool ActivateChar03;
	private bool OneTimeCoin;
	public GameObject Char01;
	public GameObject Char02;
	public GameObject Char03;

	public static int CoinsCounter;
	public static int LivesCounter = 3;
	public Text CoinText;
	public Text LivesText;
	public static bool MissionComplete;
	public static bool MissionFailed;
	public static bool StartGame;

	public static bool ButtonsSelected;
	public static bool TiltSelected;

	public GameObject CompletePanel;
	public GameObject FailPanel;
	public GameObject PausePanel;
	public GameObject Counting;
	public GameObject GoSignal;
	public GameObject OkButtonsWala;
	public GameObject OkTiltWala;
	public GameObject ButtonWalaCanvas;
	public GameObject CoinReward;
	public GameObject Instruction;
	public GameObject SelectController;

	public float MissionCompleteTimer;
	public float MissionFailedTimer;
	public float MagnetTimer = 6;
	public float CoinRewardTime = 2f;
	public float InstructionTimer = 3f;
	public float BrokeGlassTimer = 1f;

	private bool once;
	private bool native;
	// Use this for initialization
	void Awake () {
		// Flags are checked in the order 01, 02, 03; if none is set, bike 01 is shown.
		if (ActivateChar01) {
			Char01.SetActive (true);
			Char02.SetActive (false);
			Char03.SetActive (false);

		} else if (ActivateChar02) {
			Char01.SetActive (false);
			Char02.SetActive (true);
			Char03.SetActive (false);
		} else if (ActivateChar03) {
			Char01.SetActive (false);
			Char02.SetActive (false);
			Char03.SetActive (true);
		} else {
			Char01.SetActive (true);
			Char02.SetActive (false);
			Char03.SetActive (false);
		}
	}
	void Start () {
		Time.timeScale = 1f;
		MissionComplete = false;
		MissionFailed = false;
		CompletePanel.SetActive (false);
		FailPanel.SetActive (false);
		PausePanel.SetActive (false);
		CoinReward.SetActive (false);
		StartGame = false;
		OneTimeCoin = false;
		OkButtonsWala.SetActive (false);
		OkTiltWala.SetActive (false);
		Counting.SetActive (false);
		SelectController.SetActive (true);
		ButtonWalaCanvas.SetActive (false);

		// Cam must carry the broken-glass filter component, which Update switches on or off every
		// frame.
		Cam = GameObject.FindGameObjectWithTag ("MainCamera");
		admob.Admob.Instance().removeBanner("LoadingBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT,0,"GamePlaySmallBanner");
	}

	public GameObject Cam;
	// Update is called once per frame
	void Update () {
		Application.targetFrameRate = 30;
		// Once GoSignal is active, StartGame latches true, and that starts CharacterMovement's
		// forward motion.
		if (GoSignal.activeInHierarchy) {
			StartGame = true;
		}
		if (StartGame) {
			Counting.SetActive (true);
		}
		if (Coins.AttractCoin) {
			// The magnet starts with 6 seconds, but after the first expiry the timer is reset to
			// 10, so later pickups in the same scene last 10 seconds.
			MagnetTimer -= Time.deltaTime;
			if (MagnetTimer <= 0) {
				Coins.AttractCoin = false;
				MagnetTimer = 10f;
			}
		}
		// The reward panel shows for 2 seconds after Treasure raises RewardRecieved; the flag is
		// then cleared here.
		if (Treasure.RewardRecieved) {
			CoinReward.SetActive (true);
			CoinRewardTime -= Time.deltaTime;
			if (CoinRewardTime <= 0) {
				CoinReward.SetActive (false);
				Treasure.RewardRecieved = false;
				CoinRewardTime = 2f;

			}
		}
		CoinText.text = string.Format ("" + CoinsCounter);
		LivesText.text = string.Format ("" + LivesCounter);
		if (LivesCounter <= 0) {
			MissionFailed = true;
		}

		// The broken-glass filter stays on for 1 second after a hit, and the timer resets while
		// the flag is off.
		if (Barriers.BrokeScreen) {
			Cam.GetComponent<CameraFilterPack_TV_BrokenGlass> ().enabled = true;
			BrokeGlassTimer -= Time.deltaTime;
			if (BrokeGlassTimer <= 0) {
				Barriers.BrokeScreen = false;
			}
		} else if (!Barriers.BrokeScreen) {
			Cam.GetComponent<CameraFilterPack_TV_BrokenGlass> ().enabled = false;
			BrokeGlassTimer = 1f;
		}
		if (MissionComplete) {
			
			// MissionCompleteTimer has no default here, so its serialized value sets the delay
			// before the panel; at 0 the panel appears on the first frame after completion.
			MissionCompleteTimer -= Time.deltaTime;
			if (MissionCompleteTimer <= 0) {
				// OneTimeCoin is shared by the completion and failure paths, so coins are banked
				// once per run. For example, Cash 300 plus 25 coins gives 325, added once.
				if (!OneTimeCoin) {
					PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + CoinsCounter);
					OneTimeCoin = true;
				}
				CompletePanel.SetActive (true);

				// With timeScale at 0, deltaTime is 0 and movement stops, but Update keeps running
				// and re-enters this branch each frame. OneTimeCoin and native keep their work
				// from repeating.
				Time.timeScale = 0f;
			}

			// These level keys are written every frame while MissionComplete is true, even before
			// the delay ends. A scene name outside Gameplay01 to Gameplay14 writes no key.
			if (Application.loadedLevelName == "Gameplay01") {
				PlayerPrefs.SetInt ("Level01", 1);
			}
			if (Application.loadedLevelName == "Gameplay02") {
				PlayerPrefs.SetInt ("Level02", 1);
			}
			if (Application.loadedLevelName == "Gameplay03") {
				PlayerPrefs.SetInt ("Level03", 1);
			}
			if (Application.loadedLevelName == "Gameplay04") {
				PlayerPrefs.SetInt ("Level04", 1);
			}
			if (Application.loadedLevelName == "Gameplay05") {
				PlayerPrefs.SetInt ("Level05", 1);
			}
			if (Application.loadedLevelName == "Gameplay06") {
				PlayerPrefs.SetInt ("Level06", 1);
			}
			if (Application.loadedLevelName == "Gameplay07") {
				PlayerPrefs.SetInt ("Level07", 1);
			}
			if (Application.loadedLevelName == "Gameplay08") {
				PlayerPrefs.SetInt ("Level08", 1);
			}
			if (Application.loadedLevelName == "Gameplay09") {
				PlayerPrefs.SetInt ("Level09", 1);
			}
			if (Application.loadedLevelName == "Gameplay10") {
				PlayerPrefs.SetInt ("Level10", 1);
			}
			if (Application.loadedLevelName == "Gameplay11") {
				PlayerPrefs.SetInt ("Level11", 1);
			}
			if (Application.loadedLevelName == "Gameplay12") {
				PlayerPrefs.SetInt ("Level12", 1);
			}
			if (Application.loadedLevelName == "Gameplay13") {
				PlayerPrefs.SetInt ("Level13", 1);
			}
			if (Application.loadedLevelName == "Gameplay14") {
				PlayerPrefs.SetInt ("Level14", 1);
			}
			if (!native) {
				admob.Admob.Instance ().removeBanner ("GamePlaySmallBanner");
				admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "GamePlaySmallLarge");
				native = true;
			}
			if (!once) {
				// Ad networks are tried in a fixed order and the first ready one is shown; if none
				// is ready, StartApp's show and then load are called.
				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
					once = true;
				} else if (Vungle.isAdvertAvailable ("YOUR_VUNGLE_PLACEMENT_ID")) {
					Vungle.loadAd ("YOUR_VUNGLE_PLACEMENT_ID");
					Vungle.playAd ("YOUR_VUNGLE_PLACEMENT_ID");
				} else if (HZInterstitialAd.IsAvailable ()) {
					HZInterstitialAd.Show ();
					once = true;
				} else if (admob.Admob.Instance ().isInterstitialReady ()) {
					admob.Admob.Instance ().showInterstitial ();
					once = true;
				} else {
					StartApp.StartAppWrapper.showAd ();
					StartApp.StartAppWrapper.loadAd ();
					once = true;
				}
			}
		}
		if (MissionFailed) {
			MissionFailedTimer -= Time.deltaTime;
			if (MissionFailedTimer <= 0) {
				if (!OneTimeCoin) {
					PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + CoinsCounter);
					OneTimeCoin = true;
				}
				FailPanel.SetActive (true);
				Time.timeScale = 0f;
				if (!native) {
					admob.Admob.Instance ().removeBanner ("GamePlaySmallBanner");
					admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "GamePlaySmallLarge");
					native = true;
				}
				if (!once) {
					// The failure path tries Heyzap before Unity Ads, the reverse of the order
					// used on completion and pause.
					if (HZInterstitialAd.IsAvailable ()) {
						HZInterstitialAd.Show ();
						once = true;
					} else if (Advertisement.IsReady ()) {
						Advertisement.Show ();
						once = true;
					} else if (Vungle.isAdvertAvailable ("YOUR_VUNGLE_PLACEMENT_ID")) {
						Vungle.loadAd ("YOUR_VUNGLE_PLACEMENT_ID");
						Vungle.playAd ("YOUR_VUNGLE_PLACEMENT_ID");
					} else if (admob.Admob.Instance ().isInterstitialReady ()) {
						admob.Admob.Instance ().showInterstitial ();
						once = true;
					} else {
						StartApp.StartAppWrapper.showAd ();
						StartApp.StartAppWrapper.loadAd ();
						once = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Pause swaps to the large banner every time and shares once with the end-of-run ads, so an
	/// interstitial shown on pause can stop the end-of-run one.
	/// </summary>
	public void Pause() {
		PausePanel.SetActive (true);
		Time.timeScale = 0f;
		Counting.SetActive (false);
		StartGame = false;
		admob.Admob.Instance().removeBanner("GamePlaySmallBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,admob.AdPosition.MIDDLE_LEFT,0,"GamePlaySmallLarge");
		if (!once) {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
				once = true;
			} else if (Vungle.isAdvertAvailable ("YOUR_VUNGLE_PLACEMENT_ID")) {
				Vungle.loadAd ("YOUR_VUNGLE_PLACEMENT_ID");
				Vungle.playAd ("YOUR_VUNGLE_PLACEMENT_ID");
			} else if (HZInterstitialAd.IsAvailable ()) {
				HZInterstitialAd.Show ();
				once = true;
			} else if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial ();
				once = true;
			} else {
				StartApp.StartAppWrapper.showAd ();
				StartApp.StartAppWrapper.loadAd ();
				once = true;
			}
		}
	}
	/// <summary>
	/// Restores the small banner and the countdown object; StartGame is left for Update to set
	/// again from GoSignal.
	/// </summary>
	public void Resume() {
		
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "GamePlaySmallBanner");
		admob.Admob.Instance().removeBanner("GamePlaySmallLarge");
		PausePanel.SetActive (false);
		Time.timeScale = 1f;
		Counting.SetActive (true);
	}
	public void Restart() {
		admob.Admob.Instance().removeBanner("GamePlaySmallLarge");
		// Reloading the scene re-runs Awake and Start, which reset the run. The static bike flags
		// survive the reload, so the same bike is used.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void MainMenu () {
		Application.LoadLevel (18);
		Loading.leveltoload = 0;
	}

	public void Next() {
		Application.LoadLevel (18);
		Loading.leveltoload = 2;
	}
	public void ClickOK(){
		SelectController.SetActive (false);
		Counting.SetActive (true);
	}
	/// <summary>
	/// Only sets the controller flags and panels; ClickOK then hides the selector and starts the
	/// countdown.
	/// </summary>
	public void ButtonsController(){
		OkButtonsWala.SetActive (true);
		OkTiltWala.SetActive (false);
		ButtonWalaCanvas.SetActive (true);
		ButtonsSelected = true;
		TiltSelected = false;
	}
	public void TiltController(){
		OkButtonsWala.SetActive (false);
		OkTiltWala.SetActive (true);
		ButtonWalaCanvas.SetActive (false);
		ButtonsSelected = false;
		TiltSelected = true;
	}
}
