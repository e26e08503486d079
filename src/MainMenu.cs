using UnityEngine;

/// <summary>
/// Main menu panel: opens the panel SetNext asked for, runs the tutorial step, and pays the free coins
/// video's reward.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public GameObject levelSelection;
    public GameObject cashDia;
    public TopBarScript topBar;
    public InfoDialoge infoDialoge;
    public Tutorial tutorial;

    void OnEnable()
    {
        tutorial.Init();
    }

    /// <summary>
    /// 3 opens the level selection in place of this panel; 0 keeps the main menu.
    /// </summary>
    void Start()
    {
        if (PlayerPrefsManager.GetNext() == 3)
        {
            gameObject.SetActive(false);
            levelSelection.SetActive(true);
        }
    }

    /// <summary>
    /// Same once-per-flag poll as the gear screen, for the AdMob reward of this screen.
    /// </summary>
    void Update()
    {
        if (AdsManager.instance != null && AdsManager.instance.mainMenuReward)
        {
            AdsManager.instance.mainMenuReward = false;
            YesMainMenuReward();
        }
    }

    /// <summary>
    /// Tries Unity Ads first, then AdMob, and reports no video if neither is ready.
    /// </summary>
    public void GetFreeCoins()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForMainMenu();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo(5);
        }
        else
        {
            NoMainMenuReward();
        }
    }

    public void YesMainMenuReward()
    {
        PlayerPrefsManager.SetCash(50);
        cashDia.SetActive(false);
        infoDialoge.ShowInformation("You received coins 50 cash");
        topBar.Initialization();
    }

    public void NoMainMenuReward()
    {
        cashDia.SetActive(false);
        infoDialoge.ShowInformation("No video found! Try again later.");
    }
}
