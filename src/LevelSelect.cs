/*
 * Runs the level selection screen for two story maps. On enable it refreshes the top bar, the
 * purchase buttons and the lock state of every level button from stored progress. Choosing a story
 * one level can require a particular gun; in that case control passes to GearSelection with this
 * object as the screen to return to. Otherwise the level id is saved and the story scene loads
 * asynchronously while a radial bar and text show progress. Rewarded videos, in-app purchase
 * results and back-button interstitials are also handled here through AdsManager and
 * PlayerPrefsManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelSelect : MonoBehaviour {

    public GameData gameData;
    /// <summary>
    /// Set to this object in Start, and passed to GearSelection so it can return here.
    /// </summary>
    GameObject levelSelectionScreen;
    public GearSelection gearSelection;

    public GameObject cashDia;

    [Header("Levels Info")] [Space(1)]
    public GameObject[] levelsOfStoryOne;
    public GameObject[] levelsOfStoryTwo;

    static public int adsCounter = 0;
    /// <summary>
    /// Last level id chosen in LoadLevel. PlayLevel saves it as story one's current level.
    /// </summary>
    int levelCounter;

    public Sprite selectedImg, defaultImg;

    [Header("Top Bar")]
    public TopBarScript topBar;

    [Header("Audio")]
    public AudioSource buttonAudioSource;


    [Header("Scenes Names")]
    [Space(1)]
    public string storySceneName_One = "StoryOne_Levels";
    public string storySceneName_Two = "StoryTwo_Levels";

    [Header("Loading")]
    [Space(2)]
    AsyncOperation ao;
    public GameObject Loading;
    public Image loadingRadial;
    public Text loadingText;

    [Header("In App Menu")]
    [Space(2)]
    public InfoDialoge infoDialoge;
    public GameObject noAdsPanel, unockAllPanel ;               
    public GameObject[] noAdButton;

    public GameObject[] unlockAllButton;

    public PurchasingPanel purchaingDia;

    void OnEnable()
    {
        topBar.Initialization();
        CheckForIAPButton();
        CheckLocks();
    }
    void Start()
    {
        levelSelectionScreen = gameObject;
    }

    public GameObject tutorial;
    public void NextButton()
    {
        buttonAudioSource.Play();
    }

    public void PreviousButton()
    {
        buttonAudioSource.Play();
    }
    void Update()
    {
        // The flag is cleared before paying, so one completed AdMob video pays out once rather
        // than every frame.
        if (AdsManager.instance != null && AdsManager.instance.levelSelectionReward)
        {
            AdsManager.instance.levelSelectionReward = false;
            GoogleRewardPlayer();
        }
    }
    public void SetMap(int value)
    {
        buttonAudioSource.Play();
        PlayerPrefsManager.SetSMap(value);
    }

    public void CheckLocks()
    {
        // Clamped to the button count. With the comparison below, a value of 3 unlocks buttons 0
        // to 2, shown as 1 to 3, and locks the rest.
        int levelCompleted = PlayerPrefsManager.GetLevelsOfStory_One();
        if (levelCompleted > levelsOfStoryOne.Length)
        {
            levelCompleted = levelsOfStoryOne.Length;
        }
        for (int i = 0; i < levelsOfStoryOne.Length; i++)
        {
            // Story one buttons keep their number label in child 0 and their lock overlay in child
            // 1.
            levelsOfStoryOne[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (i+1).ToString();
            if (levelCompleted > i)
            {
                levelsOfStoryOne[i].transform.GetChild(1).gameObject.SetActive(false);
                levelsOfStoryOne[i].GetComponent<Button>().interactable = true;

            }
            else
            {
                levelsOfStoryOne[i].transform.GetChild(1).gameObject.SetActive(true);
                levelsOfStoryOne[i].GetComponent<Button>().interactable = false;
            }
        }

        int levelCompleted_Map2 = PlayerPrefsManager.GetLevelsOfStory_Two();
        if (levelCompleted_Map2 > levelsOfStoryTwo.Length)
        {
            levelCompleted_Map2 = levelsOfStoryTwo.Length;
        }
        for (int i = 0; i < levelsOfStoryTwo.Length; i++)
        {
            
            if (levelCompleted_Map2 > i)
            {
                // Story two buttons use child 0 as the lock overlay, set no number label, and also
                // hide their own Image while locked.
                levelsOfStoryTwo[i].transform.GetChild(0).gameObject.SetActive(false);
                levelsOfStoryTwo[i].GetComponent<Button>().interactable = true;
                levelsOfStoryTwo[i].GetComponent<Image>().enabled = true;
            }
            else
            {
                levelsOfStoryTwo[i].transform.GetChild(0).gameObject.SetActive(true);
                levelsOfStoryTwo[i].GetComponent<Button>().interactable = false;
                levelsOfStoryTwo[i].GetComponent<Image>().enabled = false;
            }
        }
    }

    public void GetFreeCoins()
    {
        buttonAudioSource.Play();
        // Unity Ads is tried first, then AdMob's rewarded video with argument 6 (GearSelection
        // passes 4), and otherwise the no-video message is shown.
        if (Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForLevelSelection();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo(6);
        }
        else
        {
            NoLevelSelectReward();
        }
    }

    public void CharacterSelection()
    {
            // TakeMyReference already hides GearSelection's levelSelection object and shows the
            // gear screen. The next two lines repeat that for this object.
            gearSelection.TakeMyReference(levelSelectionScreen);
            levelSelectionScreen.SetActive(false);
        gearSelection.gameObject.SetActive(true);
    }
    public void YesLevelSelectReward()
    {
        PlayerPrefsManager.SetCash(50);
        cashDia.SetActive(false);
        infoDialoge.ShowInformation("You received coins 50 cash");
        topBar.Initialization();
    }
    void GoogleRewardPlayer()
    {
        PlayerPrefsManager.SetCash(50);
        cashDia.SetActive(false);
        infoDialoge.ShowInformation("You received coins 50 cash");
        topBar.Initialization();
    }
    public void NoLevelSelectReward()
    {
        cashDia.SetActive(false);
        infoDialoge.ShowInformation("No video found! Try again later.");
    }
    /// <summary>
    /// Storing 3 before CheckForIAPButton is what hides the no-ads buttons. noAdsPanel is handed to
    /// the dialog so that closing the message also closes the panel.
    /// </summary>
    public void YesNoAdsPurchased()
    {
        PlayerPrefsManager.SetAdsPurchased(3);
        CheckForIAPButton();
        infoDialoge.ShowInformation("Congratulation! You removed ads",noAdsPanel);
    }
    /// <summary>
    /// The buttons are re-checked and the no-ads panel closes with the message; the stored flags
    /// are left untouched.
    /// </summary>
    public void InappFailedButton()
    {
        CheckForIAPButton();
        infoDialoge.ShowInformation("Sorry! In App failed", noAdsPanel);
    }

    public void LevelPurchased()
    {
        // Sets the unlock-all flag and raises story one's stored progress to its button count. It
        // then re-checks the purchase buttons so the unlock-all ones hide.
        PlayerPrefsManager.SetUnlockAllLevels(3);
        UnLockAllLevels();
        CheckForIAPButton();

    }
    public void InappFailedButtonUnlockPanal()
    {
        CheckForIAPButton();
        infoDialoge.ShowInformation("Sorry! In App failed", unockAllPanel);
    }
    public void PurchaseLevelsBtn()
    {
        purchaingDia.InitProduct("Store", "Are you want to unlock all the levels in 2.99$ ?", PurchingProduct.WhatProduct.Levels);
    }

    void CheckForIAPButton()
    {
        // Follows the same rule as GearSelection, but the second group follows the
        // unlock-all-levels flag instead of the guns flag.
        if (PlayerPrefsManager.GetHaveIAP() == 3)
        {
            if (PlayerPrefsManager.GetAdsPurchased() == 3)
            {
                foreach (GameObject button in noAdButton)
                {
                    button.SetActive(false);
                }
            }
            else
            {
                foreach (GameObject button in noAdButton)
                {
                    button.SetActive(true);
                }
            }
            if (PlayerPrefsManager.GetUnlockAllLevels() == 3)
            {
                foreach (GameObject button in unlockAllButton)
                {
                    button.SetActive(false);
                }
            }
            else
            {
                foreach (GameObject button in unlockAllButton)
                {
                    button.SetActive(true);
                }
            }
        }
        else
        {
            foreach (GameObject button in noAdButton)
            {
                button.SetActive(false);
            }
            foreach (GameObject button in unlockAllButton)
            {
                button.SetActive(false);
            }
        }
    }
    public void UnLockAllLevels() /////unlocking all levels
    {
        // Only story one's progress is raised; story two buttons keep their stored unlock count.
        PlayerPrefsManager.SetLevelsOfStory_One(levelsOfStoryOne.Length);
        CheckLocks();
    }

    /// <summary>
    /// Story one gates levels by gun: ids 1 to 5 are free, 6 to 10 need gun 1 or 2, and 11 on need
    /// gun 2. Otherwise the gear screen opens with an arrow on the needed gun.
    /// </summary>
    public void LoadLevel(int id)
    {
        buttonAudioSource.Play();
        // Map 2 loads any id without a gun check. Map values other than 1 or 2 do nothing after
        // the click sound.
        if (PlayerPrefsManager.GetMap() == 1)
        {
            if (id < 6)
            {
                levelCounter = id;
                PlayerPrefsManager.SetCurrentLevelOfStoryOne(levelCounter);
                StartCoroutine(LoadTheLevel(storySceneName_One));
            }
            else if (id > 5 && id < 11)
            {
                if (PlayerPrefsManager.GetCurrentlySelectedGun() == 1 || PlayerPrefsManager.GetCurrentlySelectedGun() == 2)
                {
                    levelCounter = id;
                    PlayerPrefsManager.SetCurrentLevelOfStoryOne(levelCounter);
                    StartCoroutine(LoadTheLevel(storySceneName_One));
                }
                else
                {
                    // Hands this screen to GearSelection as the return target, then flashes the
                    // arrow on element 1 of its guns array for two seconds.
                    gearSelection.TakeMyReference(gameObject);
                    gearSelection.ShowArrow(1);
                }
            }
            else if (id > 10)
            {
                // From id 11 on, only gun 2 passes. For example, id 12 with gun 1 selected opens
                // the gear screen with the arrow on element 2.
                if (PlayerPrefsManager.GetCurrentlySelectedGun() == 2)
                {
                    levelCounter = id;
                    PlayerPrefsManager.SetCurrentLevelOfStoryOne(levelCounter);
                    StartCoroutine(LoadTheLevel(storySceneName_One));
                }
                else
                {
                    gearSelection.TakeMyReference(gameObject);
                    gearSelection.ShowArrow(2);
                }
            }
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            levelCounter = id;
            PlayerPrefsManager.SetCurrentLevelOfStoryTwo(levelCounter);
            StartCoroutine(LoadTheLevel(storySceneName_Two));

        }
    } // Loading the level

    public void ShowAdsOnBackButton()
    {
        AdsOnBackButton();
    }

    public void PlayLevel()
    {
        PlayerPrefsManager.SetCurrentLevelOfStoryOne(levelCounter);
        // A stored 3 for the energy purchase skips all energy checks.
        if (PlayerPrefsManager.GetEnergyPurchased() != 3)
        {
            int energyCount = PlayerPrefsManager.GetEnergy();
            if (energyCount < 1)
            {
                infoDialoge.ShowInformation("Please wait for the energy to fill. You don't have enough energy.");
            }
            else if ((energyCount - gameData.energyCostOfLevel_StoryOne[PlayerPrefsManager.GetCurrentLevelOfStoryOne()-1]) >= 0)
            {
                StartCoroutine(LoadTheLevel(storySceneName_One));
            }
            else
            {
                infoDialoge.ShowInformation("Please wait for the energy to fill. You don't have enough energy.");
            }
        }
        else
        {
            StartCoroutine(LoadTheLevel(storySceneName_One));
        }
    }

    IEnumerator LoadTheLevel(int sceneBuildIndex)
    {
        ao = SceneManager.LoadSceneAsync(sceneBuildIndex);
        loadingRadial.fillAmount = 0;
        loadingText.text = string.Empty;
        Loading.SetActive(true);
        // Each frame copies the load progress into the radial fill and a percentage; for example,
        // progress 0.45 shows 45%. yield return null waits one frame between updates.
        while (!ao.isDone)
        {
            loadingRadial.fillAmount = ao.progress;
            loadingText.text = ((int)(ao.progress * 100)) + "%";

            if (ao.progress == 0.9f)
            {
                loadingRadial.fillAmount = 1;
                loadingText.text = 100 + "%";
                ao.allowSceneActivation = true;

            }
            yield return null;
        }
    }
    IEnumerator LoadTheLevel(string sceneName)
    {
        ao = SceneManager.LoadSceneAsync(sceneName);
        Loading.SetActive(true);
        loadingRadial.fillAmount = 0;
        loadingText.text = string.Empty;
        while (!ao.isDone)
        {
            loadingRadial.fillAmount = ao.progress;
            // This overload writes the number without a percent sign.
            loadingText.text = ((int)(ao.progress * 100)).ToString();
            if (ao.progress == 0.9f)
            {
                loadingRadial.fillAmount = 1;
                loadingText.text = 100.ToString();
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }

    public void AdsOnBackButton()
    {
        // No interstitial is shown when AdsManager is absent or the no-ads purchase is stored as
        // 3.
        if(AdsManager.instance == null || PlayerPrefsManager.GetAdsPurchased() == 3)
        {
            return;
        }

        // Facebook's interstitial is preferred, with AdMob's as the fallback.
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
