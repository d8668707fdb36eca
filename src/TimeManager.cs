/*
 * Runs the level countdown. Awake takes the time limit for the current level from LevelData, and
 * Update counts it down while the static flags allow. When the time reaches zero it calls
 * GameManager.timesUpNow, and givingStars grades the time left.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeManager : MonoBehaviour {
	/// <summary>
	/// These fields are static, so values set on other screens, such as canCalculateTime from level
	/// select, survive scene loads. The countdown runs only while isTimerPaused is false.
	/// </summary>
	public static bool isTimerPaused = true,canCalculateTime = true;
	public static float maxTime = 120f;
	public LevelData mLevelData;
	public GameManager mGameManager;
	public Text timeText;
	public GameObject timeBox;
	// Use this for initialization
	void Awake () {
		if (!canCalculateTime) {
			timeBox.SetActive (false);
		} else {
			timeBox.SetActive (true);
		}

		maxTime = mLevelData.levelTimes[PlayerPositionManager.currentLevel];
      

	}
	void Start () {
	}

	/// <summary>
	/// Adds the earned amount to the static cash and saves it under playerCash, the key the vehicle
	/// shop reads.
	/// </summary>
	public void updatePlayerCash (int cashEarnd) {
		GameManager.PLAYER_CASH += cashEarnd;
		PlayerPrefs.SetInt ("playerCash", GameManager.PLAYER_CASH);
	}
	public void setPlayerCash () {

	}
	void Update () {
		if (!isTimerPaused) {
			if (canCalculateTime) {
				maxTime -= Time.deltaTime;
				timeText.text = timeFormater (maxTime);
				// The timer pauses itself once time runs out, so timesUpNow runs once.
				if (maxTime <= 0) {
					isTimerPaused = true;
					mGameManager.timesUpNow ();
					timeText.text = "Time's UP";
				}
			}
		}
	}

	public void EnableTimeCalculation (bool value) {
		canCalculateTime = value;
	}

	/// <summary>
	/// With a 120 s limit, 70 s left gives 3 stars (more than half), 40 s gives 2 (still above 20),
	/// and 15 s gives 1.
	/// </summary>
	public int givingStars () {
		int maxStars = 0;
		float totalTime = mLevelData.levelTimes[PlayerPositionManager.currentLevel];
		if (maxTime > totalTime / 2) {
			maxStars = 3;
		} else if (maxTime <= totalTime / 2 && maxTime > 20f) {
			maxStars = 2;
		} else {
			maxStars = 1;
		}
		return maxStars;
	}

	/// <summary>
	/// Formats the time as hours, minutes and seconds, two digits each; for example, 125.7 s gives
	/// 00:02:05.
	/// </summary>
	string timeFormater (float time) {

		TimeSpan span = TimeSpan.FromSeconds (time);
 
		return string.Format ("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
	}
}
