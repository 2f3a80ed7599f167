/*
 * Exercises a ride from level start to its end, each test on a fresh host driven by Player's typed
 * commands. Most tests begin with Ride, which enters level 1 with touch buttons, then alternate
 * commands with checks on positions, texts, active objects and printed output. Waits are in
 * seconds at 30 frames each. PlayerPrefs values set before the first command change what the run
 * starts with, such as cash and unlocked levels.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : Player
{
	static Vector3 At (string name) => Find (name).transform.position;

	float Turn (params string[] commands)
	{
		var before = Find ("Char01").transform.eulerAngles.y;
		Do (commands);
		// Wraps the yaw change into -180 to 180: from 350 to 20 degrees gives (20 - 350 + 540) %
		// 360 - 180 = 30, a right turn.
		return (Find ("Char01").transform.eulerAngles.y - before + 540) % 360 - 180;
	}

	[Fact]
	public void LevelStartsWithTheSelectedBikeAndTheControlChoice ()
	{
		PlayerPrefs.SetInt ("Cash", 500);
		// 500 cash is enough to buy the second bike, which is then selected; the level's 5-second
		// loading screen leads into the level.
		Do ("click Play", "click Forward", "click Bike01PurchaseButton", "click selectBike02", "click Level01", "wait 5");
		Assert.True (Active ("Char02") && !Active ("Char01") && !Active ("Char03"));
		Assert.True (Active ("SelectController") && !Active ("OkButtonsWala") && !Active ("Counting"));
		Do ("click TiltController");
		Assert.True (Active ("OkTiltWala") && !Active ("ButtonWalaCanvas"));
		Do ("click ButtonsController");
		Assert.True (Active ("OkButtonsWala") && !Active ("OkTiltWala") && Active ("Left") && Active ("Right"));
		Do ("click ClickOK", "wait 1");
		Assert.True (!Active ("SelectController") && Active ("Counting") && GameManager.StartGame);
		Assert.True (At ("Char02").z > 7);
	}

	[Fact]
	public void RidingSteersAndTheCameraFollows ()
	{
		Ride ();
		Do ("wait 1");
		var z = At ("Char01").z;
		Do ("wait 1");
		// Level 1 rides at 8 units a second: one second of 30 frames adds 8 to z.
		Assert.Equal (8, At ("Char01").z - z, 0.01);
		Assert.InRange (Turn ("hold Left", "wait 0.5", "release Left"), -35, -25);
		Assert.InRange (Turn ("hold Right", "wait 0.5", "release Right"), 25, 35);
		Do ("click Pause", "click Restart", "click TiltController", "click ClickOK");
		// Restart goes back to the controller choice, so tilt is picked this time; a tilt of -0.5
		// for half a second turns left about as far as holding Left.
		Assert.InRange (Turn ("tilt -0.5", "wait 0.5"), -35, -25);
		Assert.Equal (0, Turn ("tilt 0.05", "wait 0.5"));
		Assert.InRange (Turn ("tilt 0.5", "wait 0.5"), 25, 35);
		// tilt left fails to parse and a bare wait has no number, so both print the usage line.
		Assert.Contains ("commands: click NAME, wait SECONDS", Do ("tilt left", "wait"));
		var behind = At ("Char01") - At ("MainCamera");
		Assert.Equal (10, new Vector3 (behind.x, 0, behind.z).magnitude, 1);
		Assert.Equal (5, -behind.y, 1);
		Assert.Matches (@"label: [\d.]+ ms \(30 fps\)", Do ("show"));
	}

	[Fact]
	public void OtherLevelsRideSlowerThanTheFirst ()
	{
		PlayerPrefs.SetInt ("Level01", 1);
		Ride (level: "Level02");
		Assert.Equal ("Gameplay02", Application.loadedLevelName);
		var z = At ("Char01").z;
		Do ("wait 1");
		// Level 2 rides at 4.75 units a second, and a Thunder pickup raises that to 6.
		Assert.Equal (4.75, At ("Char01").z - z, 0.01);
		Do ("touch Thunder", "wait 1");
		z = At ("Char01").z;
		Do ("wait 1");
		Assert.Equal (6, At ("Char01").z - z, 0.01);
	}

	[Fact]
	public void PickupsCollectAndLastTheirTime ()
	{
		Ride ();
		var far = At ("Coin30");
		Do ("touch Magnet", "wait 0.5");
		// The magnet pulls the near Coin5 onto the player within half a second but leaves the far
		// Coin30 where it was.
		Assert.Equal (At ("Player"), At ("Coin5"));
		Assert.Equal (far, At ("Coin30"));
		Do ("touch Coin");
		Assert.Equal ("1", TextOf ("CoinText"));
		Assert.True (Active ("CoinCollectionEffect(Clone)") && Active ("CoinSound(Clone)") && !Active ("Coin5"));
		// The coin's effect and sound clones are gone within 1.1 seconds; the treasure then adds
		// 100, taking the count from 1 to 101.
		Do ("wait 1.1");
		Assert.False (Active ("CoinCollectionEffect(Clone)") || Active ("CoinSound(Clone)"));
		Do ("touch Treasure");
		Assert.Equal ("101", TextOf ("CoinText"));
		Assert.True (Active ("CoinReward"));
		Do ("wait 2.1");
		Assert.False (Active ("CoinReward"));
		Do ("touch Shield", "wait 7.8");
		Assert.True (Active ("ShieldEffect"));
		Do ("wait 0.3");
		Assert.False (Active ("ShieldEffect"));
		Do ("touch Thunder");
		Assert.True (Active ("ThunderEffect") && Active ("ThunderEffect(Clone)"));
		Do ("wait 5.1");
		Assert.False (Active ("ThunderEffect"));
		var slide = Find ("Slide").GetComponent<Renderer> ().material.mainTextureOffset.x;
		var spin = Find ("Coin50").transform.eulerAngles.y;
		var turn = Find ("Decoration").transform.eulerAngles;
		Do ("wait 0.1");
		Assert.True (Find ("Slide").GetComponent<Renderer> ().material.mainTextureOffset.x < slide);
		Assert.NotEqual (spin, Find ("Coin50").transform.eulerAngles.y);
		Assert.NotEqual (turn, Find ("Decoration").transform.eulerAngles);
	}

	[Fact]
	public void BarriersCostLivesUntilTheRideFails ()
	{
		Ride ();
		var filter = Find ("MainCamera").GetComponent<CameraFilterPack_TV_BrokenGlass> ();
		Do ("touch Coin", "touch Barrier");
		Assert.Equal ("2", TextOf ("LivesText"));
		// One barrier costs a life, 3 to 2, turns the broken-glass camera effect on and knocks the
		// barrier upwards; the effect is off again within 1.1 seconds.
		Assert.True (filter.enabled && Find ("Barriers").GetComponent<Rigidbody> ().velocity.y > 0);
		Do ("wait 1.1");
		Assert.False (filter.enabled);
		PlayerPrefs.SetInt ("Cash", 10);
		// Two more barriers take the last lives; the fail panel appears between 1.9 and 2.1
		// seconds later, the game freezes with timeScale 0, and the ad calls print on the way.
		var ads = Do ("touch Barrier", "touch Barrier", "wait 1.9");
		Assert.Equal ("0", TextOf ("LivesText"));
		Assert.False (Active ("FailPanel"));
		ads += Do ("wait 0.2");
		Assert.True (Active ("FailPanel"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("Heyzap: IsAvailable -> false", ads);
		Assert.Contains ("StartApp: showAd", ads);
		Do ("wait 1");
		// The one collected coin is added to the 10 set mid-ride, giving 11.
		Assert.Equal (11, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void ShieldKeepsLivesAgainstBarriers ()
	{
		Ride ();
		Do ("touch Shield", "touch Barrier", "wait 0.1");
		Assert.Equal ("3", TextOf ("LivesText"));
		Assert.False (Find ("MainCamera").GetComponent<CameraFilterPack_TV_BrokenGlass> ().enabled);
	}

	[Fact]
	public void LeavingTheSlideFailsUnlessDiving ()
	{
		Ride ();
		Do ("touch Dive", "leave Slide", "wait 2.1");
		Assert.False (Active ("FailPanel"));
		Do ("click Pause", "click Restart", "click ButtonsController", "click ClickOK", "leave Slide", "wait 2.1");
		Assert.True (Active ("FailPanel"));
	}

	[Fact]
	public void DiveAndPoolCompleteTheLevel ()
	{
		Ride ();
		Do ("touch Coin", "touch Dive");
		Assert.True (Find ("Char01").GetComponent<Animator> ().bools ["Dive"]);
		Assert.True (!Active ("CollisionDetector") && !Active ("MainCamera") && Active ("FinishCam"));
		var z = At ("Char01").z;
		// Touching the pool stops the rider at once; level 1 is recorded as done before the
		// complete panel, which appears between 1.9 and 2.9 seconds after.
		var ads = Do ("touch Pool", "wait 1.9");
		Assert.Equal (z, At ("Char01").z);
		Assert.False (Active ("CompletePanel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level01"));
		Assert.Contains ("Unity Ads: IsReady -> false", ads);
		Assert.Contains ("StartApp: showAd", ads);
		Do ("wait 1");
		Assert.True (Active ("CompletePanel"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("Cash"));
		ThroughLoading (2, "click Next");
		Assert.False (Active ("Level02L"));
	}

	[Fact]
	public void PausePanelResumesRestartsAndLeaves ()
	{
		Ride ();
		Do ("touch Coin", "click Pause");
		Assert.True (Active ("PausePanel") && Time.timeScale == 0);
		var z = At ("Char01").z;
		Do ("wait 1");
		Assert.Equal (z, At ("Char01").z);
		Do ("click Resume", "wait 1");
		Assert.True (!Active ("PausePanel") && At ("Char01").z > z);
		Do ("click Pause", "click Restart");
		Assert.Equal (3, Scene);
		Assert.True (Active ("Coin5") && Active ("SelectController"));
		ThroughLoading (0, "click Pause", "click MainMenu");
	}

	[Fact]
	public void CompletingLevel10UnlocksLevel11AndTheThirdPanel ()
	{
		foreach (var n in new [] { "01", "02", "03", "04", "05", "06", "07", "08", "09" })
			PlayerPrefs.SetInt ("Level" + n, 1);
		Ride (level: "Level10");
		Assert.Equal ("Gameplay10", Application.loadedLevelName);
		// Finishing level 10 opens level selection on the third panel with level 11 unlocked.
		Do ("touch Pool", "wait 2.1", "click Next", "wait 5");
		Assert.True (Active ("Panels[2]") && !Active ("Panels[1]"));
		Assert.False (Active ("Level11L"));
	}
}
