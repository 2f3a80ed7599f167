/*
 * Checks bike buying and selection and level selection, scenes 1 and 2, each from a fresh host.
 * Cash and level progress are set in PlayerPrefs before the first command, and the checks read
 * which lock, panel and message objects are active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests : Player
{
	[Fact]
	public void BikesAreBoughtWithCashAndSelected ()
	{
		PlayerPrefs.SetInt ("Cash", 1500);
		Do ("click Play");
		// Bike selection, scene 1, shows the stored cash and opens on the first bike with no
		// previous button.
		Assert.Equal ("1500", TextOf ("CashText"));
		Assert.True (Active ("PlayerBikes[0]") && !Active ("PreviousBikebutton"));
		Do ("click Forward");
		Assert.True (Active ("PlayerBikes[1]") && !Active ("PlayerBikes[0]"));
		Assert.Contains ("selectBike02 can't be clicked", Do ("click selectBike02"));
		Do ("click Bike01PurchaseButton", "click Forward", "click Bike02PurchaseButton");
		// The two purchases spend exactly 1500; since 500 buys the first and 999 can't buy the
		// second, they cost 500 and 1000.
		Assert.Equal ("0", TextOf ("CashText"));
		Assert.True (Active ("PlayerBikes[2]") && !Active ("NextBikeButton"));
		Assert.Contains ("open https://play.google.com/store/apps/details", Do ("click RateUs"));
		Assert.Contains ("open https://play.google.com/store/apps/dev", Do ("click MoreGames"));
		Do ("click selectBike03");
		// Selecting the third bike sets its flag and moves to level selection, scene 2; coming
		// back, both purchases stay and their locks are gone.
		Assert.Equal (2, Scene);
		Assert.True (GameManager.ActivateChar03);
		Do ("click SelectChar", "click Forward");
		Assert.False (Active ("PurchaseLockedBike01") || Active ("Bike02PriceText"));
		Do ("click selectBike02");
		Assert.True (GameManager.ActivateChar02 && !GameManager.ActivateChar03);
		ThroughLoading (0, "click SelectChar", "click Back");
	}

	[Fact]
	public void TooLittleCashLeavesTheBikeLocked ()
	{
		PlayerPrefs.SetInt ("Cash", 999);
		Do ("click Play", "click Forward", "click Forward", "click Bike02PurchaseButton");
		Assert.True (Active ("NotEnoughtMoneyText"));
		Do ("wait 2.1");
		Assert.False (Active ("NotEnoughtMoneyText"));
		Assert.True (Active ("PurchaseLockedBike02") && Active ("Bike03PriceText"));
		// Failing to buy shows a message for under 2.1 seconds and spends nothing.
		Assert.Equal (999, PlayerPrefs.GetInt ("Cash"));
		Assert.Contains ("selectBike03 can't be clicked", Do ("click selectBike03"));
	}

	[Fact]
	public void LevelsUnlockInTurnAndLoadTheirScene ()
	{
		Do ("click Play", "click selectBike01");
		Assert.True (Active ("Panels[0]") && Active ("Level02L") && !Active ("PrviousButton"));
		// Only level 1 is open at first.
		Assert.Contains ("Level02 can't be clicked", Do ("click Level02"));
		Do ("click Forward", "click Forward");
		Assert.True (Active ("Panels[2]") && !Active ("Panels[1]") && !Active ("NextButton"));
		Do ("click Previous");
		Assert.True (Active ("Panels[1]") && Active ("NextButton") && Active ("PrviousButton"));
		ThroughLoading (3, "click Previous", "click Level01");
		PlayerPrefs.SetInt ("Level14", 1);
		Do ("click Pause", "click MainMenu", "wait 5", "click Play", "click selectBike01", "click Forward", "click Forward");
		// Level 14 done unlocks level 15, which loads scene 17, two past its number just as level
		// 1 loads scene 3.
		Assert.False (Active ("Level15L"));
		Assert.True (Active ("Level14L"));
		Do ("click Level15", "wait 5");
		Assert.Equal (17, Scene);
	}

	[Theory]
	[InlineData (false, false, "Panels[0]")]
	[InlineData (true, false, "Panels[1]")]
	[InlineData (true, true, "Panels[2]")]
	public void LevelSelectionOpensOnTheProgressPanel (bool level05, bool level10, string panel)
	{
		PlayerPrefs.SetInt ("Level05", level05 ? 1 : 0);
		PlayerPrefs.SetInt ("Level10", level10 ? 1 : 0);
		Do ("click Play", "click selectBike01");
		// Selection opens on the panel of the furthest progress, and level 6's lock hides once
		// level 5 is done.
		Assert.Equal (new [] { panel }, new [] { "Panels[0]", "Panels[1]", "Panels[2]" }.Where (Active));
		Assert.Equal (!level05, Find ("Level06L").activeSelf);
	}

	[Fact]
	public void UnlockBikeMessagesShowUntilTheirOk ()
	{
		PlayerPrefs.SetInt ("Cash", 600);
		Do ("click Play", "click selectBike01");
		Assert.True (Active ("UnlockBikeMessage01") && !Active ("UnlockBikeMessage02"));
		Do ("click Ok01");
		Assert.False (Active ("UnlockBikeMessage01"));
		PlayerPrefs.SetInt ("Cash", 1200);
		Do ("click SelectChar");
		Assert.Equal (1, Scene);
		Do ("click selectBike01");
		Assert.True (Active ("UnlockBikeMessage02") && !Active ("UnlockBikeMessage01"));
		Do ("click Ok02", "click SelectChar", "click selectBike01");
		// Once its OK is clicked, a message stays hidden on returning to level selection.
		Assert.False (Active ("UnlockBikeMessage02"));
	}
}
