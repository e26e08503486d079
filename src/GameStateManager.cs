/*
 * Runs one gameplay scene from its objective screen to its result screen, along with the pause
 * menu, the sound settings, and the ad and purchase prompts around them. A LevelManager passes in
 * the level setup through one of the two SetCurrentLevelObjective overloads, and OkButton then
 * starts play, spawning the player from gameData with the stored limits, wind and distance. Update
 * drives the countdown and polls the ad manager's reward flags. The outcome arrives through
 * LevelFailed, LevelCompleted, SurvivalComplete or TimeFailed, and each one opens a result screen
 * and drops the time scale to almost zero. Progress, energy, cash and settings are stored in
 * PlayerPrefsManager, and the checks here treat 3 as the set value of a yes/no flag.
 */
#region

using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

#endregion

public class GameStateManager : MonoBehaviour
{


    /// <summary>
    /// Awake assigns the component that woke most recently, so other scripts reach this scene's
    /// manager without a lookup. A second instance would replace the first.
    /// </summary>
    public static GameStateManager instance;

    [Header("Common Objects")] [Space(2)] public AudioSource buttonAudioSource;

    public AudioSource bgMusicAudioSource;

    public GameData gameData;

    [Header("Player Atributes")]
    [Space(2)]
    public GameObject player;

    private GameObject mainCam;

    private GameObject playerPath;
    private Vector2 horizontalLimmit;
    private Vector2 verticalLimmit;

    /// <summary>
    /// windSpeed and distance are copied from SetCurrentLevelObjective and handed to the sniper in
    /// SpawnPlayer. A non-zero wind also decides which info line the HUD shows.
    /// </summary>
    private float windSpeed;
    private float distance;

    [Header("Objective")]
    [Space(2)]
    public GameObject gameObjectiveScreen;

    public GameObject playButton;

    public GameObject skipButton;

    public TextTyper objectiveTextTyperwithOutCutScene;

    public Text hintText;

    /// <summary>
    /// ShowSkipButton and CutSceneCompleted share this guard: whichever runs first sets it, and the
    /// other then shows nothing. OnEnable resets it to false.
    /// </summary>
    private bool isSkippedCutScene;

    private LevelManager currentActiveLevel;

    [Header("General Game Play")]
    [Space(2)]
    public GameObject[] noAdButton;

    public GameObject pauseButton;

    public GameObject timeBar;

    public GameObject gameplayScreen;

    public SelectedGun selectedGun;
    public GameObject sniperScope;

    /// <summary>
    /// The countdown state, together with minutes. TimeDown lowers it each frame and resets it to
    /// 59 whenever a minute is taken. SetCurrentLevelObjective overwrites the starting value of 59.
    /// </summary>
    private float seconds = 59f;

    /// <summary>
    /// When false, Update never calls TimeDown, so the level has no clock and the time bar stays
    /// hidden in OkButton.
    /// </summary>
    private bool useTimeLimit;

    /// <summary>
    /// Chooses OkButton's path: true means the cut scene ends and the player spawns on OK; false
    /// means both already happened and only StartLevel remains.
    /// </summary>
    private bool haveCutScene;

    public Text infoGameText;
    public GameObject levelInfoText;

    public Text timeText;
    public Text infoText;

    public Text killingInfoText;

    //for timer
    private float minutes;
    private AudioSource source;

    public AudioClip winEffect;
    public AudioClip loseEffect;
    public AudioClip alarm;
    /// <summary>
    /// Makes the ten-second alarm play once per countdown. Without it the alarm would retrigger on
    /// every frame of the final ten seconds.
    /// </summary>
    private bool alarmCheck;


    [Header("Pause Menu")]
    [Space(2)]
    public GameObject gamePauseScreen;

    /// <summary>
    /// Gates TimeDown. It is true only between OkButton (or ResumeGame) and an end-of-level call,
    /// so the clock does not run behind the objective screen or after a result.
    /// </summary>
    private bool timeCheck;
    public SenstivitySettings sensitivity;
    public Toggle ambientSound;
    public GameObject soundOn;
    public GameObject soundOff;
    public Toggle ambientMusic;
    public GameObject musicOn;
    public GameObject musicOff;


    [Header("Level Completed")]
    [Space(2)]
    public GameObject levelCompletedScreen;

    public GameObject gameRateScreen;

    /// <summary>
    /// Static, so the count survives scene reloads. Starting at 1, the rating screen shows when the
    /// value is even before its increment: not on the first completion, but on the second, fourth,
    /// and so on.
    /// </summary>
    public static int rateScreenCounter = 1;

    /// <summary>
    /// The base reward read from the active map's cash table in SetCurrentLevelObjective.
    /// GetTotalCash adds it to cashForCurrentLevel.
    /// </summary>
    private int levelCash;

    /// <summary>
    /// Summed during play through CalculateCashForLevel. It starts at 0 in each new manager
    /// instance, and no code here resets it.
    /// </summary>
    private int cashForCurrentLevel;

    public Text currentEarnedCash;

    public GameObject nextButton;

    public GameObject doubleRewardBtn;

    [Header("Level Failed")]
    [Space(2)]
    public GameObject levelFailScreen;

    public GameObject levelFailWait;

    public GameObject levelFailFinal;

    public Text timesUpText;


    [Header("In App Menus")]
    [Space(2)]
    public PurchasingPanel purchaingDia;

    public GameObject noAdsPanel;
    /// <summary>
    /// The screen that opened the no-ads offer, set through SetParameterForNoAds. After a purchase,
    /// every other result or menu screen is closed and this one stays.
    /// </summary>
    private GameObject whatNotToHide;

    public GameObject skipLevel;
    public GameObject removeAds;
    public GameObject doubleReward;


    /// <summary>
    /// Static, so DisplayAds keeps alternating between 0 and 1 across scene loads rather than
    /// restarting at 0.
    /// </summary>
    public static int adsCounter;

    public InfoDialoge infoDialoge;

    private AsyncOperation ao;
    //Loading Scene variable
    public GameObject loading;
    public Image loadingRadial;
    public Text loadingText;

    private int EpisodeOneID;
    private int EpisodeTwoID;
    private int EpisodeThreeID;
    /// <summary>
    /// Static flag that is true only while play is live. Pausing and every end-of-level path clear
    /// it; OkButton and ResumeGame set it.
    /// </summary>
    public static bool isGameRunning;

    [Header("Loading")]
    [Space(2)]
    public string canvasSceneName = "Menus";

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // Settings are applied first, so toggles, icons and audio objects match the stored prefs
        // before anything plays.
        InitializeSettings();
        InitializationAdButton();
        isSkippedCutScene = false;
        // Subscribes to a static event. The matching removal in OnDisable keeps the event from
        // calling into a manager destroyed by a scene change.
        LeveFailWaitRadial.Radial += LevelFailWaitOver;
    }

    private void OnDisable()
    {
        LeveFailWaitRadial.Radial -= LevelFailWaitOver;
    }

    // The fail screen's wait ring has emptied: its final part (retry, levels, menu) replaces it.
    private void LevelFailWaitOver()
    {
        levelFailWait.SetActive(false);
        levelFailFinal.SetActive(true);
    }

    public void Start()
    {
        timeCheck = false;
        // The AudioSource on this GameObject plays the win, lose and alarm clips. It is separate
        // from the button and music sources.
        source = GetComponent<AudioSource>();
        // The time bar, pause button and gameplay HUD stay hidden until OkButton shows them.
        timeBar.SetActive(false);
        pauseButton.SetActive(false);
        gameplayScreen.SetActive(false);
    }

    public void SetCurrentLevelObjective(bool getUseTime, float getSeconds, float getMinutes, bool canSkipCutScene,
        float getSkipTime, bool useMap, LevelManager currentLevel, GameObject playerPos, Vector2 limmitHor,
        Vector2 limmitVer, float wind, float distance)
    {
        // Restores normal speed, which an earlier result or pause may have left at or near zero.
        // The Invoke below counts scaled time, so it also depends on this.
        Time.timeScale = 1;

        haveCutScene = true;
        useTimeLimit = getUseTime;
        seconds = getSeconds;
        minutes = getMinutes;

        currentActiveLevel = currentLevel;
        playerPath = playerPos;
        horizontalLimmit = limmitHor;
        verticalLimmit = limmitVer;

        windSpeed = wind;
        this.distance = distance;
        gameObjectiveScreen.SetActive(true);


        // Stored current levels are 1-based, so level 1 reads index 0 of each table. A map value
        // other than 1 or 2 leaves the objective text, hint and levelCash unchanged.
        if (PlayerPrefsManager.GetMap() == 1)
        {
            objectiveTextTyperwithOutCutScene.StartTexting(
                gameData.levelObjectives_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1]);
            hintText.text = gameData.levelHints_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1];
            levelCash = gameData.levelCash_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1];
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            objectiveTextTyperwithOutCutScene.StartTexting(
                gameData.levelObjectives_StoryTwo[PlayerPrefsManager.GetCurrentLevelOfStoryTwo()-1]);
            hintText.text = gameData.levelHints_StoryTwo[PlayerPrefsManager.GetCurrentLevelOfStoryTwo()-1];
            levelCash = gameData.levelCash_StoryTwo[PlayerPrefsManager.GetCurrentLevelOfStoryTwo()-1];
        }


        // When canSkipCutScene is false, ShowSkipButton is scheduled to run after getSkipTime
        // seconds of scaled time. When it is true, this method schedules nothing.
        if (!canSkipCutScene)
        {
            Invoke("ShowSkipButton", getSkipTime);
        }
    }

    public void SetCurrentLevelObjective(bool getUseTime, float getSeconds, float getMinutes, bool useMap,
        LevelManager currentLevel, GameObject playerPos, Vector2 limmitHor, Vector2 limmitVer, float wind,
        float distance)
    {
        Time.timeScale = 1;
        // This overload is for levels without a cut scene, and the false value steers both the
        // block below and OkButton.
        haveCutScene = false;


        useTimeLimit = getUseTime;
        seconds = getSeconds;
        minutes = getMinutes;

        currentActiveLevel = currentLevel;
        playerPath = playerPos;
        horizontalLimmit = limmitHor;
        verticalLimmit = limmitVer;

        windSpeed = wind;
        this.distance = distance;
        gameObjectiveScreen.SetActive(true);

        if (PlayerPrefsManager.GetMap() == 1)
        {
            objectiveTextTyperwithOutCutScene.StartTexting(
                gameData.levelObjectives_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1]);
            hintText.text = gameData.levelHints_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1];
            levelCash = gameData.levelCash_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1];
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            objectiveTextTyperwithOutCutScene.StartTexting(
                gameData.levelObjectives_StoryTwo[PlayerPrefsManager.GetCurrentLevelOfStoryTwo()-1]);
            hintText.text = gameData.levelHints_StoryTwo[PlayerPrefsManager.GetCurrentLevelOfStoryTwo()-1];
            levelCash = gameData.levelCash_StoryTwo[PlayerPrefsManager.GetCurrentLevelOfStoryTwo()-1];
        }

        // Always true here, because haveCutScene was just set false. The level is told its cut
        // scene is over, the player spawns now and the play button appears at once.
        if (!haveCutScene)
        {
            currentActiveLevel.CutSceneCompleted();
            SpawnPlayer();
            playButton.SetActive(true);
        }
    }

    //Gets call when a level has objective screen and skip is delayed
    public void ShowSkipButton()
    {
        if (!isSkippedCutScene)
        {
            isSkippedCutScene = true;
            skipButton.SetActive(true);
        }
    }

    // Gets call when a levle has object screen and has a play button
    public void CutSceneCompleted()
    {
        // If ShowSkipButton has already set the guard, the play button is not shown from here.
        if (!isSkippedCutScene)
        {
            isSkippedCutScene = true;
            playButton.SetActive(true);
        }
    }

    public GameObject GetScope()
    {
        return sniperScope;
    }

    private void Update()
    {
        // Levels with a limit call TimeDown from the first frame, but it returns early until
        // timeCheck is set, so the clock holds during the objective screen.
        if (useTimeLimit)
        {
            TimeDown();
        }


        if (AdsManager.instance != null)
        {
            //Double Reward
            if (AdsManager.instance.doubleReward)
            {
                // Each flag is cleared before its reward runs, so the reward applies once even
                // though Update polls every frame.
                AdsManager.instance.doubleReward = false;
                GoogleRewardDouble();
            }
            //Skip Level
            if (AdsManager.instance.reSpawnPlayer)
            {
                AdsManager.instance.reSpawnPlayer = false;
                GoogleRewardSkipLevel();
            }
        }
    }

    public void LevelFailed()
    {
        // Stopping the clock first keeps a pending TimeDown from also firing TimeFailed over this
        // fail screen.
        timeCheck = false;

        isGameRunning = false;
        // The energy cost is read from the active map's cost table at its current level. When energy
        // has been purchased (flag 3), no energy is spent.
        if (PlayerPrefsManager.GetEnergyPurchased() != 3)
        {
            PlayerPrefsManager.SetEnergy(PlayerPrefsManager.GetEnergy() - CurrentLevelEnergyCost());
        }

        if (PlayerPrefsManager.GetAdsPurchased() != 3)
        {
            if (AdsManager.instance != null)
            {
                AdsManager.instance.HideFacebookBanner();
            }
        }

        //for Analytics
        if (PlayerPrefsManager.GetMap() == 1)
        {
            if (UnityAnalyticsScript.instance != null)
            {
                UnityAnalyticsScript.instance.AddUnityEvent("level_fail_1",
                    new Dictionary<string, object>()
                        {{"level_index", PlayerPrefsManager.GetCurrentLevelOfStoryOne().ToString()}});
            }
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            if (UnityAnalyticsScript.instance != null)
            {
                UnityAnalyticsScript.instance.AddUnityEvent("level_fail_2",
                    new Dictionary<string, object>()
                        {{"level_index", PlayerPrefsManager.GetCurrentLevelOfStoryTwo().ToString()}});
            }
        }

        levelFailScreen.SetActive(true);
        SetScoreToLB();
        // Music is turned down to a 0.05 volume rather than stopped.
        bgMusicAudioSource.volume = 0.05f;
        source.PlayOneShot(loseEffect);
        // The time scale drops to a tiny non-zero value, which all but freezes play behind the
        // fail screen. The scene buttons set it back to 1.
        Time.timeScale = .0000001f;
        // This is an ordinary failure, so the time-up label is hidden; TimeFailed is the path that
        // shows it.
        timesUpText.gameObject.SetActive(false);
    }

    private int CurrentLevelEnergyCost()
    {
        // Any map other than 2 falls back to the story one table, which is also indexed with the
        // 1-based level minus one.
        if (PlayerPrefsManager.GetMap() == 2)
        {
            return gameData.energyCostOfLevel_StoryTwo[PlayerPrefsManager.GetCurrentLevelOfStoryTwo()-1];
        }
        return gameData.energyCostOfLevel_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1];
    }

    public void LevelFailed(float time)
    {
        timeCheck = false;
        isGameRunning = false;
        // The clock and running flag stop immediately; the fail screen itself follows after time
        // seconds through a by-name Invoke.
        Invoke("LevelFailed", time);
    }

    public void SurvivalComplete(float time, int enemyKillCounter)
    {
        timeCheck = false;
        isGameRunning = false;
        // The kill count is passed to the coroutine, which waits time seconds before showing the
        // completed screen.
        StartCoroutine(SurvivalCompleteMethod(time, enemyKillCounter));
    }

    public void LevelCompleted(float time)
    {
        timeCheck = false;
        isGameRunning = false;
        // Stops the clock at once and shows the completed screen after time seconds through a
        // by-name Invoke.
        Invoke("LevelCompleted", time);
    }

    public void LevelCompleted()
    {
        timeCheck = false;
        isGameRunning = false;
        // Completing a level costs the same energy as failing it, and the cost is skipped only
        // when energy has been purchased.
        if (PlayerPrefsManager.GetEnergyPurchased() != 3)
        {
            PlayerPrefsManager.SetEnergy(PlayerPrefsManager.GetEnergy() - CurrentLevelEnergyCost());
        }

        if (PlayerPrefsManager.GetRateGame() != 3)
        {
            // Example: with the counter at 2, the rating screen opens here, and the increment
            // below moves the counter to 3 for the next win.
            if (rateScreenCounter%2==0)
            {
                gameRateScreen.SetActive(true);
            }
        }

        if (PlayerPrefsManager.GetAdsPurchased() != 3)
        {
            if (AdsManager.instance != null)
            {
                AdsManager.instance.HideFacebookBanner();
            }
        }

        //for Analytics
        if (PlayerPrefsManager.GetMap() == 1)
        {
            if (UnityAnalyticsScript.instance != null)
            {
                UnityAnalyticsScript.instance.AddUnityEvent("level_complete_1",
                    new Dictionary<string, object>()
                        {{"level_index", PlayerPrefsManager.GetCurrentLevelOfStoryOne().ToString()}});
            }
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            if (UnityAnalyticsScript.instance != null)
            {
                UnityAnalyticsScript.instance.AddUnityEvent("level_complete_2",
                    new Dictionary<string, object>()
                        {{"level_index", PlayerPrefsManager.GetCurrentLevelOfStoryTwo().ToString()}});
            }
        }


        rateScreenCounter += 1;
        //for Unlock New Level
        if (PlayerPrefsManager.GetMap() == 1 &&
            PlayerPrefsManager.GetCurrentLevelOfStoryOne() == PlayerPrefsManager.GetLevelsOfStory_One())
        {
            // One more level unlocks only when the player just beat the highest unlocked level.
            // With 4 unlocked, finishing level 4 raises the count to 5, while replaying level 2
            // changes nothing.
            PlayerPrefsManager.SetLevelsOfStory_One(PlayerPrefsManager.GetLevelsOfStory_One() + 1);
        }

        if (PlayerPrefsManager.GetMap() == 2 &&
            PlayerPrefsManager.GetCurrentLevelOfStoryTwo() == PlayerPrefsManager.GetLevelsOfStory_Two())
        {
            PlayerPrefsManager.SetLevelsOfStory_Two(PlayerPrefsManager.GetLevelsOfStory_Two() + 1);
        }

        // Example: a levelCash of 100 plus 40 collected during play shows "Cash earned : 140", and
        // 140 goes to SaveScore.
        currentEarnedCash.text = "Cash earned : " + GetTotalCash();
        SaveScore(GetTotalCash());
        levelCompletedScreen.SetActive(true);
        SetScoreToLB();
        UnlockAchivement();
        bgMusicAudioSource.volume = 0.05f;
        source.PlayOneShot(winEffect);
        // The time scale drops nearly to zero, as on the fail screen.
        Time.timeScale = .0000001f;
    }

    private IEnumerator SurvivalCompleteMethod(float time, int killCounter)
    {
        // WaitForSeconds counts scaled time, and the time scale is still 1 during play, so the
        // delay runs at normal speed.
        yield return new WaitForSeconds(time);
        timeCheck = false;
        isGameRunning = false;

        if (PlayerPrefsManager.GetRateGame() != 3)
        {
            if (rateScreenCounter%2==0)
            {
                gameRateScreen.SetActive(true);
            }
        }
        rateScreenCounter += 1;
        // Survival pays 30 per kill instead of using the level tables, so 7 kills give 210. This
        // path spends no energy and unlocks no level.
        var survivalScore = killCounter*30;
        currentEarnedCash.text = "Cash earned : " + survivalScore;
        SaveScore(survivalScore);
        levelCompletedScreen.SetActive(true);
        SetScoreToLB();
        UnlockAchivement();
        source.PlayOneShot(winEffect);
        Time.timeScale = .0000001f;
    }

    private void SetScoreToLB()
    {
    }

    private void UnlockAchivement()
    {
    }


    private int GetTotalCash()
    {
        return levelCash + cashForCurrentLevel;
    }


    public void CalculateCashForLevel(int cash)
    {
        cashForCurrentLevel += cash;
    }


    private void SaveScore(int cash)
    {
        // Every reward path goes through here into PlayerPrefsManager.SetCash.
        PlayerPrefsManager.SetCash(cash);
    }

    #region AD Reward Methods

    public void DoubleTheReward()
    {
        // Hiding the button first removes the offer from the completed screen once it is used.
        doubleRewardBtn.SetActive(false);
        // The level total goes to SaveScore a second time (LevelCompleted already passed it once),
        // and the label shows twice the total, so 140 reads 280.
        SaveScore(GetTotalCash());
        currentEarnedCash.text = "Cash earned : " + (GetTotalCash()*2);
        infoDialoge.ShowInformation("Doubled the reward", doubleReward);
    }

    private void GoogleRewardDouble()
    {
        // Same steps as DoubleTheReward, run from Update when the ad manager raises its
        // doubleReward flag.
        doubleRewardBtn.SetActive(false);
        SaveScore(GetTotalCash());
        currentEarnedCash.text = "Cash earned : " + (GetTotalCash()*2);
        infoDialoge.ShowInformation("Doubled the reward", doubleReward);
    }

    public void SkipTheLevel()
    {
        // The info dialog closes the objective, skip-offer, fail and pause screens. LevelCompleted
        // then charges energy, unlocks a level and opens the completed screen, as after a normal
        // win.
        List<GameObject> whatTodisable = new List<GameObject>();
        whatTodisable.Add(gameObjectiveScreen);
        whatTodisable.Add(skipLevel);
        whatTodisable.Add(levelFailScreen);
        whatTodisable.Add(gamePauseScreen);
        infoDialoge.ShowInformation("Level Completed !", whatTodisable);
        LevelCompleted();
    }

    private void GoogleRewardSkipLevel()
    {
        // Same steps as SkipTheLevel, run from Update when the ad manager raises its reSpawnPlayer
        // flag.
        List<GameObject> whatTodisable = new List<GameObject>();
        whatTodisable.Add(gameObjectiveScreen);
        whatTodisable.Add(skipLevel);
        whatTodisable.Add(levelFailScreen);
        whatTodisable.Add(gamePauseScreen);
        infoDialoge.ShowInformation("Level Completed !", whatTodisable);
        LevelCompleted();
    }

    #endregion

    public void TimeFailed()
    {
        // Play freezes behind the fail screen as it does in LevelFailed.
        Time.timeScale = .0000001f;
        // Unlike LevelFailed, this path charges no energy, sends no analytics and leaves the
        // banner alone. It shows "Time Over." and pins the clock at 00:00.
        timeCheck = false;
        isGameRunning = false;
        levelFailScreen.SetActive(true);
        timesUpText.gameObject.SetActive(true);
        timesUpText.text = "Time Over.";
        timeText.text = "00:00";
    }

    public void PauseGame()
    {
        isGameRunning = false;
        gamePauseScreen.SetActive(true);
        // A time scale of exactly 0 pauses fully, unlike the tiny value the result screens use.
        // ResumeGame sets it back to 1.
        Time.timeScale = 0;
        if (PlayerPrefsManager.GetAdsPurchased() != 3)
        {
            if (AdsManager.instance != null)
            {
                AdsManager.instance.HideFacebookBanner();

                // Unless ads were bought, each pause shows an interstitial: the first network when
                // it reports one available, otherwise the other.
                if (AdsManager.instance.isFBInterstitialAvailable())
                {
                    AdsManager.instance.ShowFacebookInterstitial();
                }
                else
                {
                    AdsManager.instance.ShowAdmobInterstitial();
                }
            }
        }
    }


    public void SetParameterForNoAds(GameObject hideNot)
    {
        whatNotToHide = hideNot;
    }

    public void PurchaseNoAdsBtn()
    {
        purchaingDia.InitProduct("Store", "Are you want to remove ads from your game in 1.99$ ?",
            PurchingProduct.WhatProduct.NoAds);
    }

    public void YesNoAdsPurchased()
    {
        // The purchase flag is written before InitializationAdButton runs, so every no-ads button
        // hides at once.
        PlayerPrefsManager.SetAdsPurchased(3);
        InitializationAdButton();
        List<GameObject> whatTodisable = new List<GameObject>();

        // Example: if the offer was opened from the pause menu, that menu stays under the dialog
        // while the objective, fail and completed screens close. If SetParameterForNoAds was never
        // called, all four screens close.
        if (gameObjectiveScreen != whatNotToHide)
        {
            whatTodisable.Add(gameObjectiveScreen);
        }

        if (levelFailScreen != whatNotToHide)
        {
            whatTodisable.Add(levelFailScreen);
        }

        if (gamePauseScreen != whatNotToHide)
        {
            whatTodisable.Add(gamePauseScreen);
        }

        if (levelCompletedScreen != whatNotToHide)
        {
            whatTodisable.Add(levelCompletedScreen);
        }

        whatTodisable.Add(noAdsPanel);
        infoDialoge.ShowInformation("Congratulation! You removed ads", whatTodisable);
    }

    public void InappFailed()
    {
        InitializationAdButton();
        // The no-ads panel is handed to the dialog alongside the failure message.
        infoDialoge.ShowInformation("Sorry! In App failed", noAdsPanel);
    }

    public void RewardedVideoFailed()
    {
        infoDialoge.ShowInformation("No video found! Try again later.");
    }

    public void InitializationAdButton()
    {
        // The buttons show only when the in-app flag is 3 and ads are not yet bought. Every other
        // combination hides them.
        if (PlayerPrefsManager.GetHaveIAP() == 3)
        {
            if (PlayerPrefsManager.GetAdsPurchased() == 3)
            {
                foreach (GameObject go in noAdButton)
                {
                    go.SetActive(false);
                }
            }
            else
            {
                foreach (GameObject go in noAdButton)
                {
                    go.SetActive(true);
                }
            }
        }
        else
        {
            foreach (GameObject go in noAdButton)
            {
                go.SetActive(false);
            }
        }
    }

    public void SetInformation(string text)
    {
        infoText.text = text;
        infoText.gameObject.SetActive(true);
    }

    public void ShowKillingText(string text)
    {
        StopCoroutine(SetKillingText(text));
        // The text is written by the coroutine one frame later.
        StartCoroutine(SetKillingText(text));
    }

    private IEnumerator SetKillingText(string text)
    {
        // Waits one frame before writing, so the kill line appears on the following frame.
        yield return null;

        killingInfoText.text = text;
        killingInfoText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Methods for the buttons
    /// </summary>

    public void OkButton()
    {
        // Play begins here: the clock may run, the running flag is set, and the time bar shows
        // only for timed levels.
        timeCheck = true;
        isGameRunning = true;
        if (useTimeLimit)
        {
            timeBar.SetActive(true);
        }
        else
        {
            timeBar.SetActive(false);
        }

        pauseButton.SetActive(true);
        gameObjectiveScreen.SetActive(false);


        if (haveCutScene)
        {
            // With a cut scene, the player spawns now. Without one, the player already spawned in
            // SetCurrentLevelObjective, so only StartLevel is left.
            currentActiveLevel.CutSceneCompleted();
            SpawnPlayer();
        }
        else
        {
            currentActiveLevel.StartLevel();
        }
        gameplayScreen.SetActive(true);
        if (PlayerPrefsManager.GetAdsPurchased() != 3)
        {
            if (AdsManager.instance != null)
            {
                // A banner is requested for the duration of play. The pause and result paths hide
                // it again.
                AdsManager.instance.RequestFacebookBanner();
            }
        }
    }

    private void SpawnPlayer()
    {
        // The player prefab from gameData is placed at the level's spawn transform, and the new
        // instance replaces whatever player held.
        player = Instantiate(gameData.player, playerPath.transform.position,
            playerPath.transform.rotation);

        var sc = player.GetComponent<SniperController>();
        // The horizontal limits go in as (y, x) and the vertical ones as (x, y).
        sc.SetHorizontalLimmits(horizontalLimmit.y, horizontalLimmit.x);
        sc.SetSeeLimmits(verticalLimmit.x, verticalLimmit.y);
        sc.SetWindSpeed(windSpeed);
        sc.SetDistance(distance);



        // Wind takes priority over distance: a wind of 12 shows "Wind : 12" even when a distance
        // is set. Only when both are zero is the top bar hidden, and only the wind reaches
        // selectedGun.
        if (windSpeed != 0)
        {
            infoGameText.text = "Wind : " + windSpeed;
            levelInfoText.SetActive(true);
            levelInfoText.GetComponent<Text>().text =
                "Look at the bottom of the Screen. Wind is blowing at the speed of " + windSpeed + "km/h";
            selectedGun.SetWind(windSpeed);
        }
        else if (distance != 0)
        {
            infoGameText.text = "Distance : " + distance;
            levelInfoText.SetActive(true);
            levelInfoText.GetComponent<Text>().text = "Look at the bottom of the Screen. Target is " +
                                                      distance + " meter away.";
        }
        else
        {
            //removing the top bar
            infoGameText.transform.parent.gameObject.SetActive(false);
            levelInfoText.gameObject.SetActive(false);
        }


        // The main camera is looked up only after the player has been instantiated.
        mainCam = Camera.main.gameObject;
    }

    private IEnumerator InitializeEnemyManager(int delay)
    {
        yield return new WaitForSeconds(delay);
    }

    //Functions for UI buttons

    public void SkipCutScene()
    {
        // Hides the skip button and restores normal speed. It does not start play; that is left to
        // OkButton.
        skipButton.SetActive(false);
        Time.timeScale = 1;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
        // Setting timeCheck lets TimeDown continue from where the pause stopped it.
        timeCheck = true;
        gamePauseScreen.SetActive(false);
        isGameRunning = true;
        if (PlayerPrefsManager.GetAdsPurchased() != 3)
        {
            if (AdsManager.instance != null)
            {
                AdsManager.instance.RequestFacebookBanner();
            }
        }
    }

    public void RetryButton()
    {
        // Each scene button shows an ad through DisplayAds, shows the loading overlay and resets
        // the time scale before a synchronous load. The stored current level is not changed here.
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefsManager.SetNext(3);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void MainMenuButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        // The value passed to SetNext is stored for the next scene: the main menu passes 0, the
        // levels menu passes 3.
        PlayerPrefsManager.SetNext(0);
        SceneManager.LoadScene(canvasSceneName);
    }

    //For Levels button to load the levels menu.
    public void LevelsButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefsManager.SetNext(3);
        SceneManager.LoadScene(canvasSceneName);
    }

    public void NextButton()
    {
        DisplayAds();

        if (PlayerPrefsManager.GetMap() == 1)
        {
            // The stored level is advanced before any branch below reads it.
            PlayerPrefsManager.SetCurrentLevelOfStoryOne(PlayerPrefsManager.GetCurrentLevelOfStoryOne()+1);
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            PlayerPrefsManager.SetCurrentLevelOfStoryTwo(PlayerPrefsManager.GetCurrentLevelOfStoryTwo()+1);
        }


        loading.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefsManager.SetNext(3);
        if (PlayerPrefsManager.GetMap() == 1)
        {
            // Example on map 1: finishing level 5 stores 6, so the menu scene loads with next flag
            // 3. Level 11 does the same, 15 or beyond loads the menu with flag 0, and any other
            // level reloads the active scene.
            if (PlayerPrefsManager.GetCurrentLevelOfStoryOne() >=15)
            {
                PlayerPrefsManager.SetNext(0);
                SceneManager.LoadScene(canvasSceneName);
            }
            else if (PlayerPrefsManager.GetCurrentLevelOfStoryOne() == 6)
            {
                PlayerPrefsManager.SetNext(3);
                SceneManager.LoadScene(canvasSceneName);
            }
            else if (PlayerPrefsManager.GetCurrentLevelOfStoryOne() == 11)
            {
                PlayerPrefsManager.SetNext(3);
                SceneManager.LoadScene(canvasSceneName);
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            // Map 2 leaves only at 15 or beyond, loading the menu with flag 3; every other level
            // reloads the active scene.
            if (PlayerPrefsManager.GetCurrentLevelOfStoryTwo() >= 15)
            {
                PlayerPrefsManager.SetNext(3);
                SceneManager.LoadScene(canvasSceneName);
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
    }

    public void SetTrue(GameObject target)
    {
        target.SetActive(true);
    }

    public void SetFalse(GameObject target)
    {
        target.SetActive(false);
    }

    public void ToggleObject(GameObject target)
    {
        target.SetActive(!target.activeSelf);
    }

    //For settings on and off

    public void InitializeSettings()
    {
        // Copies the stored flags into the toggles, then runs both change handlers so the prefs,
        // icons and audio objects all agree with them.
        if (PlayerPrefsManager.GetAmbientSound() == 3)
        {
            ambientSound.isOn = true;
        }
        else
        {
            ambientSound.isOn = false;
        }

        OnValueChangeSound();


        if (PlayerPrefsManager.GetAmbientMusic() == 3)
        {
            ambientMusic.isOn = true;
        }
        else
        {
            ambientMusic.isOn = false;
        }

        OnValueChangeMusic();
        sensitivity.Init();
        TurnSound();
        TurnMusic();
    }

    public void OnValueChangeSound()
    {
        buttonAudioSource.Play();
        // Two separate checks cover the on and off states, writing 3 or 0 and swapping the on and
        // off icons.
        if (ambientSound.isOn)
        {
            PlayerPrefsManager.SetAmbientSound(3);
            soundOn.SetActive(true);
            soundOff.SetActive(false);
        }
        if (!ambientSound.isOn)
        {
            PlayerPrefsManager.SetAmbientSound(0);
            soundOn.SetActive(false);
            soundOff.SetActive(true);
        }
        TurnSound();
    }

    public void OnValueChangeMusic()
    {
        buttonAudioSource.Play();
        // Same pattern as sound: 3 when on, 0 when off, with the matching icon shown.
        if (ambientMusic.isOn)
        {
            PlayerPrefsManager.SetAmbientMusic(3);
            musicOn.SetActive(true);
            musicOff.SetActive(false);
        }
        if (!ambientMusic.isOn)
        {
            PlayerPrefsManager.SetAmbientMusic(0);
            musicOn.SetActive(false);
            musicOff.SetActive(true);
        }
        TurnMusic();
    }

    private void TurnMusic()
    {
        // Music is switched by activating or deactivating the music source's GameObject rather
        // than by changing its volume.
        bgMusicAudioSource.gameObject.SetActive(ambientMusic.isOn);
    }

    private void TurnSound()
    {
        buttonAudioSource.gameObject.SetActive(ambientSound.isOn);
    }


    private void DisplayAds()
    {
        if (AdsManager.instance != null)
        {
            if (PlayerPrefsManager.GetAdsPurchased() != 3)
            {
                // Alternation example: the first call finds 0, sets 1 and shows a Unity Ads ad if
                // one is ready, otherwise an interstitial. The next call finds 1, sets 0 and shows
                // an interstitial.
                if (adsCounter == 0)
                {
                    adsCounter = 1;
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    else
                    {
                        if (AdsManager.instance.isFBInterstitialAvailable())
                            AdsManager.instance.ShowFacebookInterstitial();
                        else
                            AdsManager.instance.ShowAdmobInterstitial();
                    }
                }
                else if (adsCounter == 1)
                {
                    adsCounter = 0;
                    if (AdsManager.instance.isFBInterstitialAvailable())
                        AdsManager.instance.ShowFacebookInterstitial();
                    else
                        AdsManager.instance.ShowAdmobInterstitial();
                }
            }
        }
    }

    public void SkipLevelWatchVideo()
    {
        // Skipping a level uses only the ad manager's rewardBasedVideo. If none is loaded,
        // RewardedVideoFailed shows a message.
        if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo(2);
        }
        else
        {
            RewardedVideoFailed();
        }
    }

    public void DoubleRewardVideo()
    {
        // Doubling tries Unity Ads first, then rewardBasedVideo, then the failure message.
        if (Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForDoubleReward();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo(3);
        }
        else
        {
            RewardedVideoFailed();
        }
    }

    public void TimeDown()
    {
        if (!timeCheck)
        {
            return;
        }
        if (seconds <= 0)
        {
            // When seconds run out with minutes left, a minute is taken: minutes 2 and seconds at
            // 0 become minutes 1 and seconds 59.
            seconds = 59;
            if (minutes >= 1)
            {
                minutes = minutes - 1;
            }
            else
            {
                // When minutes were already 0, both fields are pinned to 0 and the label reads
                // "0:00", because minutes is printed without padding here. The check below then
                // calls TimeFailed.
                minutes = 0;
                seconds = 0;
                timeText.text = minutes.ToString("f0") + ":" + "0" + seconds.ToString("f0");
            }
        }
        else
        {
            // Each frame subtracts deltaTime, and both parts are padded to two digits: minutes 1
            // and seconds 9.7 show "01:09".
            seconds -= Time.deltaTime;
            string timeMinutes;
            if (minutes < 10)
            {
                timeMinutes = "0" + minutes;
            }
            else
            {
                timeMinutes = minutes.ToString();
            }
            string timeSeconds;
            if (seconds < 10)
            {
                timeSeconds = "0" + Mathf.FloorToInt(seconds).ToString();
            }
            else
            {
                timeSeconds = Mathf.FloorToInt(seconds).ToString();
            }
            timeText.text = timeMinutes + ":" + timeSeconds;
        }

        // Fires once, when the final minute is reached and ten or fewer seconds remain.
        if (minutes <= 0 && seconds <= 10 && !alarmCheck)
        {
            alarmCheck = true;
            source.PlayOneShot(alarm);
        }
        // TimeFailed clears timeCheck, so later calls return at the top and this branch runs only
        // once.
        if (minutes <= 0 && seconds <= 0)
        {
            source.PlayOneShot(loseEffect);
            TimeFailed();
        }
    }

    private IEnumerator LoadTheLevel(int sceneBuildIndex)
    {
        // Loads the scene by build index asynchronously and shows the loading overlay with an
        // empty label.
        ao = SceneManager.LoadSceneAsync(sceneBuildIndex);
        loadingRadial.fillAmount = 0;
        loadingText.text = string.Empty;
        loading.SetActive(true);
        while (!ao.isDone)
        {
            // The ring and label follow the load's progress, so 0.45 shows "45%".
            loadingRadial.fillAmount = ao.progress;
            loadingText.text = (int) (ao.progress*100) + "%";
            // At 0.9 the ring snaps to full, the label reads "100%", and scene activation is
            // allowed.
            if (ao.progress == 0.9f)
            {
                loadingRadial.fillAmount = 1;
                loadingText.text = 100.ToString() + "%";
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }

    private IEnumerator LoadTheLevel(string sceneName)
    {
        // Same progress display as the build-index overload, but the scene is loaded by name.
        ao = SceneManager.LoadSceneAsync(sceneName);
        loading.SetActive(true);
        loadingRadial.fillAmount = 0;
        loadingText.text = string.Empty;
        while (!ao.isDone)
        {
            loadingRadial.fillAmount = ao.progress;
            loadingText.text = (int) (ao.progress*100) + "%";
            if (ao.progress == 0.9f)
            {
                loadingRadial.fillAmount = 1;
                loadingText.text = 100.ToString() + "%";
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
