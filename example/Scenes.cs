// The scenes, by build index, laid out as the game's scripts expect them (Unity would load them from scene files).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	/// <summary>
	/// Builds the scene for a build index and returns its name: 0, 1 and 2 are the menus and 18 is
	/// the loading screen. Every other index falls to the gameplay scene, including indexes below 0
	/// or above 18.
	/// </summary>
	string Build (int index)
	{
		// Empties the buttons list first, so nothing from the previous build carries into this
		// scene.
		buttons.Clear ();
		switch (index) {
		case 0:
			MainMenu ();
			return "MainMenu";
		case 1:
			BikeSelection ();
			return "BikeSelection";
		case 2:
			LevelSelection ();
			return "LevelSelection";
		case 18:
			Add<Loading> ("Loading");
			// AddComponent returns the Image, so .gameObject leads back to LoadingImage and the
			// alpha script goes on that same object.
			Obj ("LoadingImage").AddComponent<Image> ().gameObject.AddComponent<RGSK.ImageAlpha> ();
			return "Loading";
		default:
			Gameplay ();
			// The gameplay scene name counts from index 3. Index 3 gives Gameplay01 and index 17
			// gives Gameplay15, because the "00" format pads 1 to 01.
			return $"Gameplay{index - 2:00}";
		}
	}

	void MainMenu ()
	{
		var menu = Add<MenuManager> ("MenuManager");
		menu.MainMenuPanel = Obj ("MainMenuPanel");
		menu.SettingsPanel = Obj ("SettingsPanel");
		menu.SoundOnTick = Obj ("SoundOnTick", menu.SettingsPanel);
		menu.SoundoffTick = Obj ("SoundoffTick", menu.SettingsPanel);
		menu.LowTick = Obj ("LowTick", menu.SettingsPanel);
		menu.MediumTick = Obj ("MediumTick", menu.SettingsPanel);
		menu.HighTick = Obj ("HighTick", menu.SettingsPanel);
		menu.vungleAppID = "VUNGLE_APP_ID";
		menu.vunglePlacementID = "VUNGLE_PLACEMENT_ID";
		// The third argument is null for these menu buttons, while the bike and level screens pass
		// a lock cover object there.
		Buttons (menu.MainMenuPanel, menu, null, "Play", "Settings", "MoreGames", "RateUs");
		Buttons (menu.SettingsPanel, menu, null, "Low", "Medium", "High", "SoundOn", "SoundOff", "PrivacyPolicy", "close");
		Add<Music> ("Music");
		var ads = Add<GambitADS> ("Ads");
		ads.unityID = "UNITY_GAME_ID";
		ads.admobBannerID = "ADMOB_BANNER_ID";
		ads.admobInterID = "ADMOB_INTERSTITIAL_ID";
		ads.heyzapId = "HEYZAP_PUBLISHER_ID";
		ads.vungleAppID = "VUNGLE_APP_ID";
		ads.vunglePlacementID = "VUNGLE_PLACEMENT_ID";
		Buttons (ads.gameObject, ads, null, "AdmobInter", "AdmobBanner", "AdmobNative", "RemoveAdmobNative", "Unity", "Heyzap", "StartApp", "VungleAD", "GameOverAds", "LevelCompleteAds", "PauseGameAds");
	}

	/// <summary>
	/// Makes three objects named with an index suffix, such as PlayerBikes[0] to PlayerBikes[2],
	/// each with the same false flag that the hidden message objects get. ToArray runs the lambda
	/// once, so reading the array again creates no new objects.
	/// </summary>
	static GameObject[] Three (string name) => Enumerable.Range (0, 3).Select (i => Obj ($"{name}[{i}]", null, false)).ToArray ();

	void BikeSelection ()
	{
		var bikes = Add<CharacterSelection> ("CharacterSelection");
		bikes.PlayerBikes = Three ("PlayerBikes");
		bikes.BikePrice = Three ("BikePrice");
		bikes.PurchaseButton = Three ("PurchaseButton");
		bikes.NextBikeButton = Obj ("NextBikeButton");
		bikes.PreviousBikebutton = Obj ("PreviousBikebutton");
		bikes.CashText = Add<Text> ("CashText");
		bikes.NotEnoughtMoneyText = Obj ("NotEnoughtMoneyText", null, false);
		// Only the second and third bikes (array indexes 1 and 2) get a lock cover and a price
		// text, each made with that bike's purchase button or price object as second argument.
		// Bike index 0 has neither, which matches the null passed for its button below.
		bikes.PurchaseLockedBike01 = Obj ("PurchaseLockedBike01", bikes.PurchaseButton [1]);
		bikes.PurchaseLockedBike02 = Obj ("PurchaseLockedBike02", bikes.PurchaseButton [2]);
		bikes.Bike02PriceText = Obj ("Bike02PriceText", bikes.BikePrice [1]);
		bikes.Bike03PriceText = Obj ("Bike03PriceText", bikes.BikePrice [2]);
		Buttons (bikes.NextBikeButton, bikes, null, "Forward");
		Buttons (bikes.PreviousBikebutton, bikes, null, "Previous");
		Buttons (bikes.PurchaseButton [0], bikes, null, "selectBike01");
		Buttons (bikes.PurchaseButton [1], bikes, bikes.PurchaseLockedBike01, "selectBike02");
		Buttons (bikes.PurchaseButton [2], bikes, bikes.PurchaseLockedBike02, "selectBike03");
		Buttons (bikes.PurchaseLockedBike01, bikes, null, "Bike01PurchaseButton");
		Buttons (bikes.PurchaseLockedBike02, bikes, null, "Bike02PurchaseButton");
		Buttons (bikes.gameObject, bikes, null, "Back", "RateUs", "MoreGames");
	}

	void LevelSelection ()
	{
		var levels = Add<LevelSelectionManager> ("LevelSelectionManager");
		levels.Panels = Three ("Panels");
		// The loop puts fifteen levels on three panels, five per panel. (n - 1) / 5 maps levels 1
		// to 5 to panel 0, 6 to 10 to panel 1 and 11 to 15 to panel 2; for n = 7, 6 / 5 = 1.
		for (var n = 1; n <= 15; n++) {
			var panel = levels.Panels [(n - 1) / 5];
			// Level 1 has no cover, so its button gets null and its field, if present, is set to
			// null.
			var cover = n > 1 ? Obj ($"Level{n:00}L", panel) : null;
			// The field is found by name through reflection, such as Level07L for n = 7. GetField
			// sees only public fields, and when none matches, the null-conditional skips the
			// assignment.
			typeof (LevelSelectionManager).GetField ($"Level{n:00}L")?.SetValue (levels, cover);
			Buttons (panel, levels, cover, $"Level{n:00}");
		}
		levels.NextButton = Obj ("NextButton");
		levels.PrviousButton = Obj ("PrviousButton");
		levels.UnlockBikeMessage01 = Obj ("UnlockBikeMessage01", null, false);
		levels.UnlockBikeMessage02 = Obj ("UnlockBikeMessage02", null, false);
		Buttons (levels.NextButton, levels, null, "Forward");
		Buttons (levels.PrviousButton, levels, null, "Previous");
		Buttons (levels.UnlockBikeMessage01, levels, null, "Ok01");
		Buttons (levels.UnlockBikeMessage02, levels, null, "Ok02");
		Buttons (levels.gameObject, levels, null, "Back", "SelectChar");
	}

	/// <summary>
	/// Places a tagged object z units along the z axis, adds T, and makes sure the object has a
	/// Collider. When T is itself a Collider, as for DiveTrigger and Pool, no second one is added.
	/// </summary>
	static T Ahead<T> (string name, string tag, float z) where T : Component, new()
	{
		var g = Obj (name, null, true, tag);
		g.transform.localPosition = new Vector3 (0, 0, z);
		var component = g.AddComponent<T> ();
		if (!(component is Collider))
			g.AddComponent<Collider> ();
		return component;
	}

	void Gameplay ()
	{
		// Registers each sound prefab under its own name so Resources.Load finds it. The indexer
		// overwrites old entries, so building a gameplay scene again does not fail on duplicate
		// keys.
		foreach (var sound in new [] { "CoinSound", "pickUpSound", "TreasureCollectSound", "CollisionSound" })
			Resources.assets [sound] = Prefab (sound);
		var coinEffect = Prefab ("CoinCollectionEffect");
		var game = Add<GameManager> ("GameManager");
		game.CoinText = Add<Text> ("CoinText");
		game.LivesText = Add<Text> ("LivesText");
		game.CompletePanel = Obj ("CompletePanel");
		game.FailPanel = Obj ("FailPanel");
		game.PausePanel = Obj ("PausePanel");
		game.SelectController = Obj ("SelectController");
		game.OkButtonsWala = Obj ("OkButtonsWala", game.SelectController);
		game.OkTiltWala = Obj ("OkTiltWala", game.SelectController);
		game.ButtonWalaCanvas = Obj ("ButtonWalaCanvas");
		Obj ("Left", game.ButtonWalaCanvas);
		Obj ("Right", game.ButtonWalaCanvas);
		game.Counting = Obj ("Counting");
		game.GoSignal = Obj ("GoSignal", game.Counting);
		game.CoinReward = Obj ("CoinReward");
		game.Instruction = Obj ("Instruction");
		game.MissionCompleteTimer = game.MissionFailedTimer = 2;
		Buttons (game.CompletePanel, game, null, "Next", "Restart", "MainMenu");
		Buttons (game.FailPanel, game, null, "Restart", "MainMenu");
		Buttons (game.PausePanel, game, null, "Resume", "Restart", "MainMenu");
		Buttons (game.SelectController, game, null, "ButtonsController", "TiltController");
		Buttons (game.OkButtonsWala, game, null, "ClickOK");
		Buttons (game.OkTiltWala, game, null, "ClickOK");
		Buttons (game.gameObject, game, null, "Pause");

		// The MainCamera tag lets GameObject.FindGameObjectWithTag("MainCamera") return this
		// object.
		var cam = Obj ("MainCamera", null, true, "MainCamera");
		cam.transform.localPosition = new Vector3 (0, 5, -10);
		cam.AddComponent<CameraMain> ();
		cam.AddComponent<CameraFilterPack_TV_BrokenGlass> ();
		cam.AddComponent<Frames> ();
		var finishCam = Obj ("FinishCam");
		// Range(1, 3) gives n = 1, 2 and 3, so the characters are Char01 to Char03, and all three
		// share the main and finish cameras. ToArray builds them once, before the array is
		// indexed.
		var chars = Enumerable.Range (1, 3).Select (n => {
			var character = Obj ($"Char0{n}", null, true, "Character");
			character.AddComponent<Collider> ();
			var move = character.AddComponent<CharacterMovement> ();
			move.RotAngle = 5;
			move.ThunderEffect = Obj ("ThunderEffect", character);
			move.ShieldEffect = Obj ("ShieldEffect", character);
			move.CollisionDetector = Obj ("CollisionDetector", character);
			move.CollisionDetector.AddComponent<CollisionDetection> ().gameObject.AddComponent<Collider> ();
			move.Anim = character.AddComponent<Animator> ();
			move.CamMain = cam;
			move.FinishCam = finishCam;
			// Each character also gets a child tagged Player with its own Collider, separate from
			// the parent tagged Character.
			Obj ("Player", character, true, "Player").AddComponent<Collider> ();
			return character;
		}).ToArray ();
		game.Char01 = chars [0];
		game.Char02 = chars [1];
		game.Char03 = chars [2];

		// Coins sit at z 5, 30 and 50, are named Coin5, Coin30 and Coin50, and share one
		// collection effect with the treasure.
		foreach (var z in new [] { 5, 30, 50 })
			Ahead<Coins> ($"Coin{z}", "Coin", z).CoinCollectionEffect = coinEffect;
		Ahead<Magnit> ("Magnit", "Magnet", 20);
		Ahead<Shield> ("Shield", "Shield", 40);
		Ahead<Thunder> ("Thunder", "Thunder", 60).ThunderEffect = Prefab ("ThunderEffect");
		Ahead<Treasure> ("Treasure", "Treasure", 80).CoinCollectionEffect = coinEffect;
		// On top of the Collider that Ahead adds, Barriers also get a Rigidbody and the Slide at z
		// 0 gets a Renderer.
		Ahead<Barriers> ("Barriers", "Barrier", 100).gameObject.AddComponent<Rigidbody> ();
		Ahead<Scroll_Mapping> ("Slide", "Slide", 0).gameObject.AddComponent<Renderer> ();
		Ahead<Collider> ("DiveTrigger", "Dive", 190);
		Ahead<Collider> ("Pool", "Pool", 200);
		Obj ("Decoration").AddComponent<RandomRotation> ();
	}
}
