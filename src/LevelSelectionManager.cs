/*
 * Drives the level-select screen: panels paged with Next and Previous, level buttons with lock
 * overlays, and two one-time unlock messages. Start picks the first visible panel from saved level
 * progress and shows a banner. Update then re-reads PlayerPrefs every frame, so progress saved
 * elsewhere appears without a reload. Index is the panel cursor shared by Start, Update, Forward
 * and Previous.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour
{
	/// <summary>
	/// The code reaches Panels[2], so at least three entries are needed; only the panel at Index is
	/// meant to be active.
	/// </summary>
	public GameObject[] Panels;
	public GameObject NextButton;
	public GameObject PrviousButton;
	[Header ("<<--LockedButtons-->>")]
	public GameObject Level02L;
	public GameObject Level03L;
	public GameObject Level04L;
	public GameObject Level05L;
	public GameObject Level06L;
	public GameObject Level07L;
	public GameObject Level08L;
	public GameObject Level09L;
	public GameObject Level10L;
	public GameObject Level11L;
	public GameObject Level12L;
	public GameObject Level13L;
	public GameObject Level14L;
	public GameObject Level15L;
	/// <summary>
	/// Stays within 0..2 only because Update hides Next at 2 and Previous at 0; Forward and
	/// Previous never check it themselves.
	/// </summary>
	public int Index ;
	public GameObject UnlockBikeMessage01;
	public GameObject UnlockBikeMessage02;
	// Use this for initialization
	void Start ()
	{
		// Restores normal time in case the previous scene left the scale at zero.
		Time.timeScale = 1;
		// initially we need 1st panel to be enabled(visible) and rest will be disabled(not visible)...
		Index = 0;
		// checking the completed levels because we want to enable 2nd bike Panel after Level05 and 3rd bike panel after Level10
		if (PlayerPrefs.GetInt ("Level05") == 1 && PlayerPrefs.GetInt ("Level10") != 1) {
			// Level05 done but not Level10 opens on the second panel. Start deactivates no panel,
			// so the others must begin inactive in the scene.
			Panels [Index + 1].SetActive (true);
			Index = 1;
		} else if (PlayerPrefs.GetInt ("Level05") == 1 && PlayerPrefs.GetInt ("Level10") == 1) {
			Panels [Index + 2].SetActive (true);
			Index = 2;
		} else {
			// Also reached when Level10 is stored as 1 but Level05 is not, since both other
			// branches need Level05.
			Panels [Index].SetActive (true);
		}
		// Shows this screen's banner and drops the loading screen's; LevelBanner is removed again
		// by SelectChar or by Loading.
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "LevelBanner");
		admob.Admob.Instance ().removeBanner ("LoadingBanner");
	}

	void Update ()
	{
		// we want to show Unloked Bike Message when the player's cash reaches 500 (2nd bike) or 1000 (3rd bike)...
		if (PlayerPrefs.GetInt ("Cash") >= 500 && PlayerPrefs.GetInt ("Cash") < 1000) {
			// Example: Cash 750 with FirstMessage unset shows the first message; after Ok01 stores
			// 1, the next frame hides both. Below 500 neither branch runs, so the messages keep
			// their last state.
			if (PlayerPrefs.GetInt ("FirstMessage") != 1) {
				UnlockBikeMessage01.SetActive (true);
				UnlockBikeMessage02.SetActive (false);
			} else {
				UnlockBikeMessage01.SetActive (false);
				UnlockBikeMessage02.SetActive (false);
			}
		} else if (PlayerPrefs.GetInt ("Cash") >= 1000) {
			if (PlayerPrefs.GetInt ("SecondMessage") != 1) {
				UnlockBikeMessage02.SetActive (true);
				UnlockBikeMessage01.SetActive (false);
			} else {
				UnlockBikeMessage01.SetActive (false);
				UnlockBikeMessage02.SetActive (false);
			}
		}
		// we want to disable our next button when we are on the 3rd Panel(or Bike Index is 2)...
		if (Index == 2) {
			NextButton.SetActive (false);
		} else if (Index < 2) {
			NextButton.SetActive (true);
		}
		// we want to disable our previous button when we are on the 1st Panel(or Bike Index is 0)...
		if (Index > 0) {
			PrviousButton.SetActive (true);
		} else if (Index == 0) {
			PrviousButton.SetActive (false);
		}
		// A lock overlay hides once the previous level is stored as 1, e.g. Level02L disappears
		// after "Level01" is 1; there is no Level01L field.
		if (PlayerPrefs.GetInt ("Level01") == 1) {
			Level02L.SetActive (false);
		} else {
			Level02L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level02") == 1) {
			Level03L.SetActive (false);
		} else {
			Level03L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level03") == 1) {
			Level04L.SetActive (false);
		} else {
			Level04L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level04") == 1) {
			Level05L.SetActive (false);
		} else {
			Level05L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level05") == 1) {
			Level06L.SetActive (false);
		} else {
			Level06L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level06") == 1) {
			Level07L.SetActive (false);
		} else {
			Level07L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level07") == 1) {
			Level08L.SetActive (false);
		} else {
			Level08L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level08") == 1) {
			Level09L.SetActive (false);
		} else {
			Level09L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level09") == 1) {
			Level10L.SetActive (false);
		} else {
			Level10L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level10") == 1) {
			Level11L.SetActive (false);
		} else {
			Level11L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level11") == 1) {
			Level12L.SetActive (false);
		} else {
			Level12L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level12") == 1) {
			Level13L.SetActive (false);
		} else {
			Level13L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level13") == 1) {
			Level14L.SetActive (false);
		} else {
			Level14L.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level14") == 1) {
			Level15L.SetActive (false);
		} else {
			Level15L.SetActive (true);
		}
	}

	public void Forward ()
	{
		// The new panel is shown before the old one is hidden; Update refreshes the paging buttons
		// on the next frame.
		Index++;
		Panels [Index].SetActive (true);
		Panels [Index - 1].SetActive (false);
	}

	public void Previous ()
	{
		Index--;
		Panels [Index].SetActive (true);
		Panels [Index + 1].SetActive (false);
	}

	public void Level01 ()
	{
		// Every level button loads scene 18 and leaves the real target in Loading.leveltoload,
		// read when Loading's countdown ends; level N maps to scene N+2, so Level01 gives 3 and
		// Level15 gives 17.
		Application.LoadLevel (18);
		Loading.leveltoload = 3;
	}

	public void Level02 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 4;
	}
	
	public void Level03 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 5;
	}

	public void Level04 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 6;
	}

	public void Level05 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 7;
	}

	public void Level06 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 8;
	}

	public void Level07 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 9;
	}

	public void Level08 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 10;
	}

	public void Level09 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 11;
	}

	public void Level10 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 12;
	}

	public void Level11 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 13;
	}

	public void Level12 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 14;
	}

	public void Level13 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 15;
	}

	public void Level14 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 16;
	}
	
	public void Level15 ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 17;
	}

	public void Back ()
	{
		Application.LoadLevel (18);
		Loading.leveltoload = 0;
	}

	public void Ok01 ()
	{
		// Stored permanently, so from the next Update on the first message stays hidden, on later
		// visits too.
		PlayerPrefs.SetInt ("FirstMessage", 1);
	}

	public void Ok02 ()
	{
		PlayerPrefs.SetInt ("SecondMessage", 1);
	}

	public void SelectChar ()
	{
		// Scene 1 is loaded directly rather than via scene 18, so the banner shown in Start is
		// removed here.
		admob.Admob.Instance ().removeBanner ("LevelBanner");
		Application.LoadLevel (1);
	}
}
