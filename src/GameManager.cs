/*
 * Runs one level's flow: it sets up menus and types the level objective in Awake, plays music in
 * Start, and then responds to UI buttons and gameplay calls for pause, failure, time-out and
 * completion. Level state is shared through the static PlayerPositionManager.currentLevel, which
 * chooses the objective text, the cash reward, the star key and the unlock key. On completion,
 * levelComplete reads the star count from TimeManager, shows it, and saves cash, stars and unlocks
 * to PlayerPrefs. Pausing is signalled through both Time.timeScale and the static
 * TimeManager.isTimerPaused flag, so each pause or resume path sets both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Only the first GameManager to wake is stored here; a later one keeps running but does not
    /// replace it.
    /// </summary>
    public static GameManager instance = null;

    public LevelData mLevelData;

    public AudioSource mAudioSource;
    public AudioClip bgMusic;
    public AudioClip levelCompleteSound;


    public GameObject mycamras;

    public GameObject congratscnvs;

    private int starsRecieved;
    public GameObject[] onStars;

    public TimeManager mTimeManager;

    public static int isBannerCalled=0;
    /// <summary>
    /// Stays false until levelComplete runs, so oppnentWon stops slowing time once the player has
    /// reached the goal.
    /// </summary>
    private bool isPlayerReached;



    public PlayerPositionManager mPlayerPosManager;
    public Text cashEarn;
    /// <summary>
    /// Loaded from the "playerCash" key in Awake, which gives 0 when the key does not exist yet,
    /// and written back after each reward.
    /// </summary>
    public static int PLAYER_CASH = 0;

    public GameObject pauseMenu;
    public GameObject levelFailedMenu;
    public GameObject levelCompleteMenu;
    public GameObject timesUp;
    public GameObject objectiveMenu;
    public Text objText;


    public GameObject tutorialControls;

    private void Awake()
    {
        movePassanger.walk = false;
        // Restored before any reward is added, so cashEarned builds on the saved total and not on
        // a leftover static value.
        PLAYER_CASH = PlayerPrefs.GetInt("playerCash");

        if (instance == null)
        {
            instance = this;
        }

        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);
        isPlayerReached = false;
        // The typing coroutine starts here, so the objective text begins filling in before Start
        // shows the objective menu.
        objectiveSetter(PlayerPositionManager.currentLevel);
    }
    // Use this for initialization
    void Start()
    {
        hideOnStars();
        showObjectives();
        mAudioSource.clip = bgMusic;
        mAudioSource.Play();
    }

    public void showObjectives()
    {
        objectiveMenu.SetActive(true);
        TimeManager.isTimerPaused = true;

    }


    public void readForGame()
    {

        Time.timeScale = 1f;
        hideObjective();

    }
    void ShowInit()
    {
    }

    public void hideObjective()
    {

        objectiveMenu.SetActive(false);

        mycamras.SetActive(true);

        // timeScale is set back to 1 before the level-0 check, so the tutorial's timeScale of 0 is
        // the value that stays until tutorialOkClick.
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
        if (PlayerPositionManager.currentLevel == 0)
        {
            tutorialControls.SetActive(true);

            // WaitForSeconds uses scaled time, so any objective text still being typed also stops
            // until tutorialOkClick restores time.
            Time.timeScale = 0f;
        }
        

    }

    public void tutorialOkClick()
    {
        Time.timeScale = 1f;
    }
    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        // The timer flag is set here as well, since timeScale 0.1 still lets scaled time run
        // slowly.
        Time.timeScale = 0.1f;
        Kaizen.Ads.ShowGamePauseAd();
        TimeManager.isTimerPaused = true;
    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }

    public void restartGame()
    {
        SoundManager.instance.efxSource.Stop();
      // currentLevel is not changed, so the scene reloads the same level index.
      Application.LoadLevel("loading");
    }

    public void timesUpNow()
    {
        SoundManager.instance.efxSource.Stop();
        timesUp.SetActive(true);
        Kaizen.Ads.ShowLevelFailedAd();
        Time.timeScale = 0f;
    }

    public void levelFailed()
    {
        SoundManager.instance.efxSource.Stop();
        levelFailedMenu.SetActive(true);

        Time.timeScale = 0.1f;
        Kaizen.Ads.ShowLevelFailedAd();
        ShowInit();
    }

    public void oppnentWon()
    {
        if (!isPlayerReached)
        {
            // Slows the game to 30% speed only while the player has not finished; after
            // levelComplete this does nothing.
            Time.timeScale = 0.3f;
        }

    }

    public void  levelComplete()
    {
        SoundManager.instance.efxSource.Stop();
            // The last level index, 9, shows the congratulations canvas and leaves timeScale as it
            // is, while every other level freezes time behind the completion menu.
            if (PlayerPositionManager.currentLevel == 9)
            {
            congratscnvs.SetActive(true);
            levelCompleteMenu.SetActive(false);
        }
            else
            {

                congratscnvs.SetActive(false);
                levelCompleteMenu.SetActive(true);
                Time.timeScale = 0f;
            }

            cashEarned(PlayerPositionManager.currentLevel);
            isPlayerReached = true;
            // Must come before savingStarsToPrefs, because that method reads the starsRecieved
            // field and not a parameter.
            starsRecieved = mTimeManager.givingStars();
            showOnStars(starsRecieved);

            savingStarsToPrefs(PlayerPositionManager.currentLevel);
            // For level 9 no unlock key matches, so nothing is unlocked.
            unlockLevels(PlayerPositionManager.currentLevel);
        ShowInit();
        Kaizen.Ads.ShowLevelCompleteAd();
    }





    public void playLevelCompleteSounds()
    {
        mAudioSource.clip = levelCompleteSound;
        mAudioSource.Play();
    }

    /// <summary>
    /// number must not exceed onStars.Length; with 3 stars, only onStars[0] to onStars[2] are
    /// turned on, after hideOnStars cleared them all in Start.
    /// </summary>
    void showOnStars(int number)
    {

        for (int a = 0; a < number; a++)
        {
            onStars[a].SetActive(true);
        }
    }

    void hideOnStars()
    {
        for (int a = 0; a < onStars.Length; a++)
        {
            onStars[a].SetActive(false);
        }
    }


    /// <summary>
    /// Overwrites the level's saved stars with this run's count, even when an earlier run scored
    /// more; indices outside 0 to 9 save nothing.
    /// </summary>
    void savingStarsToPrefs(int number)
    {

        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelOneStars", starsRecieved);
                break;
            case 1:
                PlayerPrefs.SetInt("levelTwoStars", starsRecieved);
                break;
            case 2:
                PlayerPrefs.SetInt("levelThreeStars", starsRecieved);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFourStars", starsRecieved);
                break;
            case 4:
                PlayerPrefs.SetInt("levelFiveStars", starsRecieved);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSixStars", starsRecieved);
                break;
            case 6:
                PlayerPrefs.SetInt("levelSevenStars", starsRecieved);
                break;
            case 7:
                PlayerPrefs.SetInt("levelEightStars", starsRecieved);
                break;
            case 8:
                PlayerPrefs.SetInt("levelNineStars", starsRecieved);
                break;
            case 9:
                PlayerPrefs.SetInt("levelTenStars", starsRecieved);
                break;
        }
    }

    /// <summary>
    /// Only indices 0 to 9 start the typing routine; any other level shows no objective text.
    /// </summary>
    void objectiveSetter(int number)
    {
        switch (number)
        {
            case 0:
                StartCoroutine(TextRoutine(0));
                break;
            case 1:
                StartCoroutine(TextRoutine(1));
                break;
            case 2:
                StartCoroutine(TextRoutine(2));
                break;
            case 3:
                StartCoroutine(TextRoutine(3));
                break;
            case 4:
                StartCoroutine(TextRoutine(4));
                break;
            case 5:
                StartCoroutine(TextRoutine(5));
                break;
            case 6:
                StartCoroutine(TextRoutine(6));
                break;
            case 7:
                StartCoroutine(TextRoutine(7));
                break;
            case 8:
                StartCoroutine(TextRoutine(8));
                break;
            case 9:
                StartCoroutine(TextRoutine(9));
                break;

        }
    }




    /// <summary>
    /// Adds one character every 0.1 s of scaled time to whatever objText already holds; a
    /// 20-character objective takes about 2 s. levelObjectives must contain an entry at this index.
    /// </summary>
    IEnumerator TextRoutine(int objectiveNumber)
    {
        char[] text = mLevelData.levelObjectives[objectiveNumber].ToCharArray();
        for (int i = 0; i < text.Length; i++)
        {

            objText.text += text[i];
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Completing level n sets the flag for level n+1 to 1, so calling it twice, as levelComplete
    /// and then nextLevel do, has no further effect.
    /// </summary>
    void unlockLevels(int number)
    {
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("levelNine", 1);
                break;
            case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;
        }
    }

    void cashEarned(int number)
    {
        // Levels 0 to 6 add (n+1)*1000 and levels 7, 8 and 9 add 8000, 10000 and 12000. The label
        // shows the new total: with 500 saved, finishing level 2 gives 3500 and "Cash Earned
        // 3500".
        switch (number)
        {
            case 0:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 1000);
                PlayerPrefs.SetInt("playerCash",PLAYER_CASH);

                break;
            case 1:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 2000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);

                break;
            case 2:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 3000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);

                break;
            case 3:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 4000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);

                break;
            case 4:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 5000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);

                break;
            case 5:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 6000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);

                break;
            case 6:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 7000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);

                break;
            case 7:
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 8000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 8:
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 10000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 9:
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 12000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;




        }
    }
    public void nextLevel()
    {
        mTimeManager.setPlayerCash();
        levelCompleteMenu.SetActive(false);
        Time.timeScale = 1;

        unlockLevels(PlayerPositionManager.currentLevel);
        // currentLevel is static, so the incremented index carries over into the "loading" scene
        // and the next GameManager.Awake.
        PlayerPositionManager.currentLevel = PlayerPositionManager.currentLevel + 1;
        Application.LoadLevel("loading");
    }

    public void backToMain()
    {
        // Resets the static isBannerCalled counter before leaving, since statics keep their value
        // across scene loads.
        isBannerCalled = 0;
        Application.LoadLevel("startMenu");
        Kaizen.Ads.ShowBackToMainAd();

    }


    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }

}
