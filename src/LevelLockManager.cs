/*
 * Drives the level-select screen. Awake reads the saved unlock flags and star counts, and Start
 * then disables locked level buttons, lights earned stars and shows the button for the last chosen
 * level. Only one level button is visible at a time. The arrow handlers page through the buttons,
 * and index -1 means the separate firstLevel object is shown instead of any button. setLevel and
 * StartLevel store the chosen level in PlayerPositionManager.currentLevel and the timer mode in
 * TimeManager.canCalculateTime, so the gameplay scene can read them after the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour {
	public GameObject rightButton;
	public GameObject leftButton;
	/// <summary>
	/// Star objects for each level. starRecieved activates the first N entries of an array, so each
	/// array needs at least as many entries as the star count saved for that level.
	/// </summary>
	public GameObject[] OnStarsLevelOne, OnStarsLevelTwo, OnStarsLevelThree, OnStarsLevelFour, OnStarsLevelFive,
		OnStarsLevelSix, OnStarsLevelSeven, OnStarsLevelEight, OnStarsLevelNine, OnStarsLevelTen;
	int levelOneStars, levelTwoStars, levelThreeStars, levelFourStars, levelFiveStars, levelSixStars,
		levelSevenStars, levelEightStars, levelNineStars, levelTenStars;
	/// <summary>
	/// Unlock flags for levels two to ten. Entry i controls buttons[i], so buttons needs at least
	/// nine entries.
	/// </summary>
	private int[] levelLocks = new int[9];
	int levelTwo, levelThere, levelFour, levelFive, levelSix, levelSeven, levelEight,
		levelNine, levelTen;

	public GameObject[] buttons;
	public GameObject firstLevel;
	/// <summary>
	/// Index into buttons of the visible level button. -1 means firstLevel is shown and no numbered
	/// button is.
	/// </summary>
	private int m_levelIndex;
	private void Awake () {
		m_levelIndex = -1;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level that was never saved reads as
		// locked and a level with no saved stars shows none.
		levelTwo = PlayerPrefs.GetInt ("levelTwo");
		levelThere = PlayerPrefs.GetInt ("levelThere");
		levelFour = PlayerPrefs.GetInt ("levelFour");
		levelFive = PlayerPrefs.GetInt ("levelFive");
		levelSix = PlayerPrefs.GetInt ("levelSix");
		levelSeven = PlayerPrefs.GetInt ("levelSeven");
		levelEight = PlayerPrefs.GetInt ("levelEight");
		levelNine = PlayerPrefs.GetInt ("levelNine");
		levelTen = PlayerPrefs.GetInt ("levelTen");
		gettingStarValues ();

	}
	/// <summary>
	/// Unity runs Start after Awake, so the flags and star counts copied here are already loaded.
	/// </summary>
	void Start () {
		levelLocks [0] = levelTwo;
		levelLocks [1] = levelThere;
		levelLocks [2] = levelFour;
		levelLocks [3] = levelFive;
		levelLocks [4] = levelSix;
		levelLocks [5] = levelSeven;
		levelLocks [6] = levelEight;
		levelLocks [7] = levelNine;
		levelLocks [8] = levelTen;
		// Lock state is applied before the switch below hides or shows buttons. Non-interactable
		// state and removed children stay in place while a button is hidden.
		lockUnlock ();
		allLevelStars ();
		// currentLevel N from 1 to 9 shows only buttons[N-1] and hides firstLevel; for example, 3
		// shows buttons[2]. 0 hides every button and leaves firstLevel. Other values leave the
		// buttons as they are.
		switch (PlayerPositionManager.currentLevel) {
		case 0:
			m_levelIndex = -1;
			foreach (var buts in buttons) {
				buts.SetActive (false);
			}
			break;
		case 1:
			m_levelIndex = 0;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 2:
			m_levelIndex = 1;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 3:
			m_levelIndex = 2;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 4:
			m_levelIndex = 3;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 5:
			m_levelIndex = 4;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 6:
			m_levelIndex = 5;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 7:
			m_levelIndex = 6;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 8:
			m_levelIndex = 7;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		case 9:
			m_levelIndex = 8;
			foreach (var buts in buttons) {
				buts.SetActive (false);
				buttons [m_levelIndex].SetActive (true);
			}
			break;
		}
		// firstLevel is shown only when m_levelIndex stayed -1, which covers currentLevel 0 and
		// any value outside 1 to 9.
		firstLevel.SetActive (m_levelIndex == -1);
	}
	void lockUnlock () {
		for (var i = 0; i < levelLocks.Length; i++) {
			var value = levelLocks [i];
			// A zero flag keeps the level locked by making its button non-interactable. Any other
			// value removes the button's second child instead.
			if (value == 0) {
				Debug.Log ("value of num is now  " + value);
				buttons [i].transform.GetComponent<Button> ().interactable = false;
			} else {
				Destroy (buttons [i].transform.GetChild (1).gameObject);
			}
		}
	}

	/// <summary>
	/// The value is static, so it outlives the scene load and selects the level items, spawn point
	/// and time limit in the gameplay scene.
	/// </summary>
	public void setLevel (int levelNumber) {

		PlayerPositionManager.currentLevel = levelNumber;
	}

	/// <summary>
	/// The flag is static so that TimeManager.Awake in the gameplay scene reads it and decides
	/// whether to show the timer.
	/// </summary>
	public void StartLevel (bool enableTimeCalc) {
		TimeManager.canCalculateTime = enableTimeCalc;
		Application.LoadLevel ("loading");
	}
	public void backToMain () {
		Application.LoadLevel ("startMenu");
	}
	void gettingStarValues () {
		levelOneStars = PlayerPrefs.GetInt ("levelOneStars");
		Debug.Log (levelOneStars + " This is we get from Prefs for stars");
		levelTwoStars = PlayerPrefs.GetInt ("levelTwoStars");
		levelThreeStars = PlayerPrefs.GetInt ("levelThreeStars");
		levelFourStars = PlayerPrefs.GetInt ("levelFourStars");
		levelFiveStars = PlayerPrefs.GetInt ("levelFiveStars");
		levelSixStars = PlayerPrefs.GetInt ("levelSixStars");
		levelSevenStars = PlayerPrefs.GetInt ("levelSevenStars");
		levelEightStars = PlayerPrefs.GetInt ("levelEightStars");
		levelNineStars = PlayerPrefs.GetInt ("levelNineStars");
		levelTenStars = PlayerPrefs.GetInt ("levelTenStars");
	}

	void allLevelStars () {
		starRecieved (OnStarsLevelOne, levelOneStars);
		starRecieved (OnStarsLevelTwo, levelTwoStars);
		starRecieved (OnStarsLevelThree, levelThreeStars);
		starRecieved (OnStarsLevelFour, levelFourStars);
		starRecieved (OnStarsLevelFive, levelFiveStars);
		starRecieved (OnStarsLevelSix, levelSixStars);
		starRecieved (OnStarsLevelSeven, levelSevenStars);
		starRecieved (OnStarsLevelEight, levelEightStars);
		starRecieved (OnStarsLevelNine, levelNineStars);
		starRecieved (OnStarsLevelTen, levelTenStars);
	}

	/// <summary>
	/// Turns on the first number objects in order. For example, 2 activates indices 0 and 1, and 0
	/// activates none. Objects past number are left as they are.
	/// </summary>
	public void starRecieved (GameObject[] OnStarsArray, int number) {
		for (var i = 0; i < number; i++) {
			OnStarsArray [i].SetActive (true);
		}
	}
	public void backToShop ()
	{
		Application.LoadLevel ("shop");
	}
	/// <summary>
	/// Pages forward one button and stops at index 8. From -1 it first hides firstLevel and then
	/// shows buttons[0]. Reaching 8 hides the right arrow; for example, from 7 the index becomes 8
	/// and rightButton turns off.
	/// </summary>
	public void RightButtonClicked() {
		if (m_levelIndex == -1) {
			firstLevel.SetActive (false);
		}
		leftButton.SetActive (true);
		foreach (var buts in buttons) {
			buts.SetActive (false);
		}
		if (m_levelIndex < 8)
			m_levelIndex += 1;
		
		if (m_levelIndex == 8)
			rightButton.SetActive (false);
		
		buttons[m_levelIndex].SetActive (true);
		print (m_levelIndex);
	}

	/// <summary>
	/// Pages back one step. From 0 it returns to the firstLevel view (index -1) and hides the left
	/// arrow; otherwise it shows the previous button. The right arrow is shown again on every call.
	/// </summary>
	public void LeftButtonClicked() {

		if (m_levelIndex == 0) {
			firstLevel.SetActive (true);
			leftButton.SetActive (false);
			Debug.Log (m_levelIndex);
		}
		rightButton.SetActive (true);
		foreach (var buts in buttons) {
			buts.SetActive (false);
		}
		if (m_levelIndex > -1)
			m_levelIndex -= 1;
		
		if (m_levelIndex != -1)
			buttons [m_levelIndex].SetActive (true);
		print (m_levelIndex);
	}
	
}
