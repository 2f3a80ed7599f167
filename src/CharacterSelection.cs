/*
 * Runs the bike-selection menu. It shows one bike, with its price and purchase button, at Index,
 * and lets the player buy locked bikes with Cash stored in PlayerPrefs. Selecting a bike sets its
 * flag on GameManager and loads build index 2. Update refreshes the cash display, the
 * not-enough-money notice, the lock panels and the navigation buttons every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class CharacterSelection : MonoBehaviour {

	public GameObject[] PlayerBikes;
	public GameObject[] BikePrice;
	public GameObject[] PurchaseButton;
	public GameObject NextBikeButton;
	public GameObject PreviousBikebutton;
	public GameObject PurchaseLockedBike01;
	public GameObject PurchaseLockedBike02;
	public GameObject NotEnoughtMoneyText;
	public GameObject Bike02PriceText;
	public GameObject Bike03PriceText;

	public int Index;
	public Text CashText;
	public bool NotEnoughMoney;
	private float timer = 2f;
	// Use this for initialization
	void Start () {
		// Index must be valid for all three arrays; Forward and Previous move the same position in
		// each.
		PlayerBikes[Index].SetActive(true);
		BikePrice[Index].SetActive(true);
		PurchaseButton[Index].SetActive(true);
		// Clears any earlier choice, so GameManager's Awake sees only the flag set by the select
		// button pressed here.
		GameManager.ActivateChar01 = false;
		GameManager.ActivateChar02 = false;
		GameManager.ActivateChar03 = false;
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		CashText.text = string.Format("{00}", PlayerPrefs.GetInt("Cash"));
		if (NotEnoughMoney) {
			NotEnoughtMoneyText.SetActive (true);
			// The notice stays up for 2 seconds of scaled time; the timer resets to 2 while the
			// notice is hidden.
			timer -= Time.deltaTime;
			if (timer <= 0) {
				NotEnoughMoney = false;
			}
		} else if (!NotEnoughMoney) {
			NotEnoughtMoneyText.SetActive (false);
			timer = 2f;
		}
		if (PlayerPrefs.GetInt("Bike01") == 1) {
			PurchaseLockedBike01.SetActive(false);
			Bike02PriceText.SetActive (false);
		}
		if (PlayerPrefs.GetInt("Bike02") == 1) {
			PurchaseLockedBike02.SetActive(false);
			Bike03PriceText.SetActive (false);
		}
		// Next is hidden at Index 2 and Previous at 0, and Forward and Previous rely on this to
		// keep Index between 0 and 2.
		if (Index == 2) {
			NextBikeButton.SetActive (false);
		} else if (Index < 2) {
			NextBikeButton.SetActive (true);
		}
		if (Index > 0) {
			PreviousBikebutton.SetActive (true);
		}else if (Index == 0) {
			PreviousBikebutton.SetActive (false);
		}
	}
	/// <summary>
	/// Steps Index first, then shows the new entry and hides the old one in each array. For
	/// example, Index 0 becomes 1, so element 1 is shown and element 0 hidden.
	/// </summary>
	public void Forward(){
		Index += 1;
		PlayerBikes[Index].SetActive (true);
		PlayerBikes[Index-1].SetActive (false);
		PurchaseButton[Index].SetActive (true);
		PurchaseButton[Index-1].SetActive (false);
		BikePrice[Index].SetActive (true);
		BikePrice[Index-1].SetActive (false);
	}
	public void Previous(){
		Index -= 1;
		PlayerBikes[Index].SetActive (true);
		PlayerBikes[Index+1].SetActive (false);
		PurchaseButton[Index].SetActive (true);
		PurchaseButton[Index+1].SetActive (false);
		BikePrice[Index].SetActive (true);
		BikePrice[Index+1].SetActive (false);
	}
	public void selectBike01(){
		GameManager.ActivateChar01 = true;
		Application.LoadLevel (2);
	}
	public void selectBike02(){
		GameManager.ActivateChar02 = true;
		Application.LoadLevel (2);
	}
	public void selectBike03(){
		GameManager.ActivateChar03 = true;
		Application.LoadLevel (2);
	}
	/// <summary>
	/// Passes 0 through Loading.leveltoload to the scene at build index 18; GameManager.Next passes
	/// 2 the same way.
	/// </summary>
	public void Back() {
		Application.LoadLevel (18);
		Loading.leveltoload = 0;
	}
	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.slidegame");
	}
	public void MoreGames() {
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}

	/// <summary>
	/// Deducts 500 only when Cash covers it. With 700, Cash becomes 200 and Bike01 is unlocked;
	/// with 400, nothing changes except that the notice appears.
	/// </summary>
	public void Bike01PurchaseButton(){
		if (PlayerPrefs.GetInt ("Cash") >= 500) {
			PlayerPrefs.SetInt ("Bike01", 1);
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - 500);
			CashText.text = string.Format ("$$: {00}", PlayerPrefs.GetInt ("Cash"));
		} else if (PlayerPrefs.GetInt ("Cash") < 500) {
			NotEnoughMoney = true;
		}
	}
	public void Bike02PurchaseButton(){
		if (PlayerPrefs.GetInt ("Cash") >= 1000) {
			PlayerPrefs.SetInt ("Bike02", 1);
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - 1000);
			CashText.text = string.Format ("$$: {00}", PlayerPrefs.GetInt ("Cash"));
		} else if (PlayerPrefs.GetInt ("Cash") < 1000) {
			NotEnoughMoney = true;
		}
	}
}
