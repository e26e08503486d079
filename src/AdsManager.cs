/*
 * Runs three ad networks from one singleton that persists across scenes. The Google Mobile Ads SDK
 * handles banners, interstitials and rewarded video; Audience Network handles banners and
 * interstitials; Unity Ads handles rewarded videos, each with its own result callback. Awake fixes
 * the singleton and the test/live switch, and Start then initializes the Mobile Ads SDK, attaches
 * the reward handlers and preloads ads, so later Show calls find something already loaded. Every
 * interstitial and reward Show method requests the next ad right after showing, keeping one
 * queued. Unity Ads results call scene objects directly, while the AdMob reward handler only sets
 * public flags chosen by a purpose number.
 */
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using System;
using UnityEngine;

using AudienceNetwork; // import the Audience Network
public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// The surviving manager, set by the first instance to wake; any later copy destroys its own
    /// GameObject in Awake.
    /// </summary>
    public static AdsManager instance = null;

    /// <summary>
    /// Chosen in the Inspector; Awake turns it into testMode, which makes the AdMob app id and
    /// every AdMob ad request use a fixed test id instead of the Inspector ids. The Audience
    /// Network and Unity Ads calls ignore it.
    /// </summary>
    public enum AdMode { TestMode, LiveMode };
    public AdMode adMode;
    bool testMode;

    [Header("Admob")]
    [Space(2)]
    public string androidAppId;
    public string iOSAppId;
    public string androidBanner;
    public string androidInterstitial;
    public string androidRewardVideo;
    public string iOSBanner;
    public string iOSInterstitial;
    public string iOSRewardVideo;
    /// <summary>
    /// Purpose code recorded by ShowAdmobRewardBasedVideo and read when the reward event fires to
    /// pick which flag to set; codes 1 to 6 each map to one flag, and any other value sets none.
    /// </summary>
    int admobRewardPurpose;
    private BannerView bannerView;
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;

// ------------------------------------//
    [Header("Facebook")]
    [Space(2)]
    public string fbAndroidBanner;
    public string fbAndroidInterstitial;
    public string fbAndroidRewardVideo;
    public string fbIosBanner;
    public string fbIosInterstitial;
    public string fbIosRewardVideo;
    
    /// <summary>
    /// Current Audience Network banner; RequestFacebookBanner disposes and replaces it, and
    /// HideFacebookBanner and OnDestroy dispose it.
    /// </summary>
    private AdView adView;
    private AudienceNetwork.AdPosition currentAdViewPosition;
    
    /// <summary>
    /// Audience Network interstitial; each call to RequestFacebookInterstitial assigns a fresh
    /// instance here.
    /// </summary>
    private AudienceNetwork.InterstitialAd interstitialAd;
    /// <summary>
    /// True from the interstitial's load callback until ShowFacebookInterstitial shows it;
    /// isFBInterstitialAvailable reports this value.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Set when the interstitial closes and cleared on each new load; the activity-destroyed
    /// callback uses it to detect a teardown that came without a close.
    /// </summary>
    private bool didClose;

//-------Reward-For-Watching-Ad-----//

    [HideInInspector]
    public bool mainMenuReward;
    [HideInInspector]
    public bool levelSelectionReward;
    [HideInInspector]
    public bool playerSelectionReward;
    [HideInInspector]
    public bool gameplayNativeReward;
    [HideInInspector]
    public bool doubleReward;
    [HideInInspector]
    public bool reSpawnPlayer;


    /// <summary>
    /// Runs before Start. DontDestroyOnLoad keeps the manager, its loaded ads and its SDK event
    /// handlers alive across scene loads.
    /// </summary>
    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }

        // Resolved once here, so changing adMode later at runtime does not change which ids the
        // requests use.
        if(adMode == AdMode.TestMode)
        {
            testMode = true;
        }else {
            testMode = false;
        }
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Frees the native Audience Network banner when the manager goes away; the AdMob objects and
    /// the Facebook interstitial are not released in this method.
    /// </summary>
    void OnDestroy()
    {
        if (this.adView)
        {
            this.adView.Dispose();
        }

        Debug.Log("AdViewTest was destroyed!");
    }
    public void Start()
    {
        string appId;
        // In test mode the SDK starts with a fixed test app id; otherwise it uses androidAppId
        // from the Inspector.
        if (testMode)
        {
            appId = "ca-app-pub-3940256099942544~3347511713";
        }
        else
        {
            appId = androidAppId;
        }

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        // Interstitials from both networks are preloaded only when the stored ads-purchased value
        // is not 3; the rewarded video below is loaded in every case, so rewards stay available.
        if(PlayerPrefsManager.GetAdsPurchased() != 3)
        {
            RequestAdmobInterstitial();
            RequestFacebookInterstitial();
        }
        // Starts every reward flag at false before any rewarded video can set one.
        RewardToFalse();
        RequestAdmobRewardBasedVideo();
    }

    /// <summary>
    /// Resets the six public flags that HandleRewardBasedVideoRewarded sets. A flag stays true once
    /// set until some code clears it; within this class only this method clears them, and it runs
    /// from Start.
    /// </summary>
    void RewardToFalse()
    {
        mainMenuReward = false;
        levelSelectionReward = false;
        playerSelectionReward = false;
        gameplayNativeReward = false;
        doubleReward = false;
        reSpawnPlayer = false;
    }
    /// <summary>
    /// Builds the request shared by every AdMob banner, interstitial and rewarded-video load. The
    /// two AddTestDevice entries mark the simulator and a listed device as test devices, while the
    /// keyword, gender, birthday and extra are sent as targeting data.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("TEST_DEVICE_ID")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    /// <summary>
    /// Destroys any previous banner before creating the new one, so repeated calls leave one native
    /// banner. The handlers are attached before LoadAd, so the load result reaches them.
    /// </summary>
    public void RequestAdmobBanner()
    {
        string adUnitId;
        if (testMode)
        {
            adUnitId = "ca-app-pub-3940256099942544/6300978111";
        }
        else
        {
            adUnitId = androidBanner;
        }

        // Create a 320x50 banner at the top of the screen.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(adUnitId, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);
        // Register for ad events.
        bannerView.OnAdLoaded += this.HandleAdLoaded;
        bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        bannerView.OnAdOpening += this.HandleAdOpened;
        bannerView.OnAdClosed += this.HandleAdClosed;
        bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Replaces the Audience Network banner with a new 50-pixel-high one for fbAndroidBanner. The
    /// banner only appears when the load callback shows it at the top, so a failed load shows
    /// nothing.
    /// </summary>
    public void RequestFacebookBanner()
    {
        if (this.adView)
        {
            this.adView.Dispose();
        }

        this.adView = new AdView(fbAndroidBanner, AudienceNetwork.AdSize.BANNER_HEIGHT_50);
        this.adView.Register(this.gameObject);

        this.currentAdViewPosition = AudienceNetwork.AdPosition.TOP;

        // Set delegates to get notified on changes or when the user interacts with the ad.
        this.adView.AdViewDidLoad = (delegate()
        {
            adView.Show(AudienceNetwork.AdPosition.TOP);
            string result = adView.IsValid() ? "valid" : "invalid";
        });

        this.adView.AdViewDidFailWithError = (delegate(string error) {
        });

        this.adView.AdViewWillLogImpression = (delegate() {
        });

        this.adView.AdViewDidClick = (delegate() {
        });

        this.adView.LoadAd();
     }

     /// <summary>
     /// Called from Start and after every ShowAdmobInterstitial; it destroys the old interstitial
     /// and loads a new one with the test or Inspector id.
     /// </summary>
     private void RequestAdmobInterstitial()
    {
        string adUnitId;
        if (testMode)
        {
            adUnitId = "ca-app-pub-3940256099942544/1033173712";
        }
        else
        {
            adUnitId = androidInterstitial;
        }

        // Initialize an InterstitialAd.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += this.HandleInterstitialOpened;
        interstitial.OnAdClosed += this.HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Load the interstitial with the request.
        interstitial.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Creates and loads a new Audience Network interstitial. isLoaded becomes true only inside the
    /// load callback, so ShowFacebookInterstitial shows nothing until that callback has run.
    /// </summary>
    public void RequestFacebookInterstitial()
    {
        interstitialAd = new AudienceNetwork.InterstitialAd(fbAndroidInterstitial);
        interstitialAd.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAd.InterstitialAdDidLoad = (delegate() {
            Debug.Log("Interstitial ad loaded.");
            isLoaded = true;
            didClose = false;
            string result = interstitialAd.IsValid() ? "valid" : "invalid";
        });

        interstitialAd.InterstitialAdDidFailWithError = (delegate(string error) {
            Debug.Log("Interstitial ad failed to load with error: " + error);
        });

        interstitialAd.InterstitialAdWillLogImpression = (delegate() {
            Debug.Log("Interstitial ad logged impression.");
        });

        interstitialAd.InterstitialAdDidClick = (delegate() {
            Debug.Log("Interstitial ad clicked.");
        });

        interstitialAd.InterstitialAdDidClose = (delegate() {
            Debug.Log("Interstitial ad did close.");
            // Records a normal close so the activity-destroyed callback below does not treat the
            // teardown as unexpected.
            didClose = true;
            if (interstitialAd != null)
            {
                interstitialAd.Dispose();
            }
        });

        // Fires when the ad's activity is torn down; if no close came first, it only writes log
        // messages.
        interstitialAd.interstitialAdActivityDestroyed = (delegate() {
            if (!didClose)
            {
                Debug.Log("Interstitial activity destroyed without being closed first.");
                Debug.Log("Game should resume.");
            }
        });

        // Initiate the request to load the ad.
        interstitialAd.LoadAd();
    }

    /// <summary>
    /// False while a load is pending, and after a show until the next load completes.
    /// </summary>
    public bool isFBInterstitialAvailable()
    {
        return isLoaded;
    }

    /// <summary>
    /// Loads into the shared RewardBasedVideoAd singleton with the test or Inspector unit id; the
    /// results arrive through the handlers attached in Start.
    /// </summary>
    public void RequestAdmobRewardBasedVideo()
    {
        string adUnitId;
        if (testMode)
        {
            adUnitId = "ca-app-pub-3940256099942544/5224354917";
        }else {
            adUnitId = androidRewardVideo;
        }
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }
    
    /// <summary>
    /// Shows only if the load callback already fired, then requests a new interstitial whether or
    /// not one was shown, so a later call has one loading.
    /// </summary>
    public void ShowFacebookInterstitial()
    {
        if (isLoaded)
        {
            interstitialAd.Show();
            isLoaded = false;
        }
        RequestFacebookInterstitial();
    }

    /// <summary>
    /// Precondition: interstitial was created by RequestAdmobInterstitial, which Start skips when
    /// the ads-purchased value is 3. If no ad is ready this only prints a message; either way the
    /// current interstitial is then destroyed and another is loaded.
    /// </summary>
    public void ShowAdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet");
        }
        RequestAdmobInterstitial();
    }

    /// <summary>
    /// Only toggles visibility of an existing banner; with no earlier RequestAdmobBanner it does
    /// nothing. HideAdmobBanner works the same way.
    /// </summary>
    public void ShowAdmobBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    public void HideAdmobBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    /// <summary>
    /// Hides by disposing the banner, so showing it again needs a new RequestFacebookBanner.
    /// </summary>
    public void HideFacebookBanner()
    {
        if (this.adView)
        {
            adView.Dispose();
        }
    }

    /// <summary>
    /// The purpose is stored only when a video is actually shown, so a call that finds no video
    /// ready leaves the previous code in place. For example, ShowAdmobRewardBasedVideo(3) followed
    /// by a rewarded event sets doubleReward. A new load is requested in both cases.
    /// </summary>
    public void ShowAdmobRewardBasedVideo(int purpose)
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
           admobRewardPurpose = purpose;
            this.rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet");
        }
        RequestAdmobRewardBasedVideo();
    }

    /// <summary>
    /// Shows the default Unity Ads placement with no result callback, so nothing is granted or
    /// reported afterwards.
    /// </summary>
    public void ShowUnityAd()
    {
        Advertisement.Show();
    }

    /// <summary>
    /// Each ShowUnityRewardedVideoFor method differs only in the callback it attaches. All use the
    /// "rewardedVideo" placement and do nothing when it is not ready, in which case the callback
    /// never runs and the game is not notified.
    /// </summary>
    public void ShowUnityRewardedVideoForRespawn() //Respawn Video 1
    {
        string rewardedVideo = "rewardedVideo";
        // Check if UnityAds ready before calling Show method:
        if (rewardedVideo.Equals(""))
            rewardedVideo = null;
        ShowOptions so = new ShowOptions ();
        so.resultCallback = AdCallbackhandlerForRespawn;
        if (Advertisement.IsReady (rewardedVideo)) {
            Advertisement.Show (rewardedVideo, so);
        } 
    }

    public void ShowUnityRewardedVideoForDoubleReward() // Game Over Video 1
    {
        string rewardedVideo = "rewardedVideo";
        // Check if UnityAds ready before calling Show method:
        if (rewardedVideo.Equals(""))
            rewardedVideo = null;
        ShowOptions so = new ShowOptions ();
        so.resultCallback = AdCallbackhandlerForDoubleReward;
        if (Advertisement.IsReady (rewardedVideo)) {
            Advertisement.Show (rewardedVideo, so);
        } 
    }

    public void ShowUnityRewardedVideoForGameplayCoins() //Game Play Video 1
    {
        string rewardedVideo = "rewardedVideo";
        // Check if UnityAds ready before calling Show method:
        if (rewardedVideo.Equals(""))
            rewardedVideo = null;
        ShowOptions so = new ShowOptions ();
        so.resultCallback = AdCallbackhandlerForGameplayCoins;
        if (Advertisement.IsReady (rewardedVideo)) {
            Advertisement.Show (rewardedVideo, so);
        } 
    }

    public void ShowUnityRewardedVideoForCharacterSelectCoins()
    {
        string rewardedVideo = "rewardedVideo";
        // Check if UnityAds ready before calling Show method:
        if (rewardedVideo.Equals(""))
            rewardedVideo = null;
        ShowOptions so = new ShowOptions ();
        so.resultCallback = AdCallbackhandlerForCharacterSelectCoins;
        if (Advertisement.IsReady (rewardedVideo)) {
            Advertisement.Show (rewardedVideo, so);
        } 
    }

    public void ShowUnityRewardedVideoForMainMenu()
    {
        string rewardedVideo = "rewardedVideo";
        // Check if UnityAds ready before calling Show method:
        if (rewardedVideo.Equals(""))
            rewardedVideo = null;
        ShowOptions so = new ShowOptions ();
        so.resultCallback = AdCallbackhandlerForMainMenu;
        if (Advertisement.IsReady (rewardedVideo)) {
            Advertisement.Show (rewardedVideo, so);
        } 
    }

    public void ShowUnityRewardedVideoForLevelSelection()
    {
        string rewardedVideo = "rewardedVideo";
        // Check if UnityAds ready before calling Show method:
        if (rewardedVideo.Equals(""))
            rewardedVideo = null;
        ShowOptions so = new ShowOptions ();
        so.resultCallback = AdCallbackhandlerForLevelSelection;
        if (Advertisement.IsReady (rewardedVideo)) {
            Advertisement.Show (rewardedVideo, so);
        } 
    }


    /// <summary>
    /// Finished takes no action here; Failed and Skipped both report to
    /// GameStateManager.RewardedVideoFailed.
    /// </summary>
    void AdCallbackhandlerForRespawn(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Failed:
                GameStateManager.instance.RewardedVideoFailed();
                break;
            case ShowResult.Skipped:
                GameStateManager.instance.RewardedVideoFailed();
                break;
        }
    }

    /// <summary>
    /// Finished doubles the reward through GameStateManager; Failed and Skipped both go to
    /// RewardedVideoFailed.
    /// </summary>
    void AdCallbackhandlerForDoubleReward(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameStateManager.instance.DoubleTheReward();
                break;
            case ShowResult.Failed:
                GameStateManager.instance.RewardedVideoFailed();
                break;
            case ShowResult.Skipped:
                GameStateManager.instance.RewardedVideoFailed();
                break;
        }
    }

    void AdCallbackhandlerForGameplayCoins(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Gameplay Coins Handler");
                break;
            case ShowResult.Failed:
                GameStateManager.instance.RewardedVideoFailed();
                break;
            case ShowResult.Skipped:
                GameStateManager.instance.RewardedVideoFailed();
                break;
        }
    }

    /// <summary>
    /// Looks up the scene's GearSelection when the result arrives, so one must exist at that
    /// moment. Finished calls YesLevelSelectReward, and Failed or Skipped call NoLevelSelectReward.
    /// </summary>
    void AdCallbackhandlerForCharacterSelectCoins(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FindObjectOfType<GearSelection>().YesLevelSelectReward();
                Debug.Log("Character Select Handler");
                break;
            case ShowResult.Failed:
                FindObjectOfType<GearSelection>().NoLevelSelectReward();
                break;
            case ShowResult.Skipped:
            FindObjectOfType<GearSelection>().NoLevelSelectReward();
                break;
        }
    }

    /// <summary>
    /// Same pattern with the scene's MainMenu: Finished grants through YesMainMenuReward, and
    /// Failed or Skipped refuse through NoMainMenuReward.
    /// </summary>
    void AdCallbackhandlerForMainMenu(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FindObjectOfType<MainMenu>().YesMainMenuReward();
                Debug.Log("Main Menu Handler");
                break;
            case ShowResult.Failed:
                FindObjectOfType<MainMenu>().NoMainMenuReward();
                break;
            case ShowResult.Skipped:
            FindObjectOfType<MainMenu>().NoMainMenuReward();
                break;
        }
    }

    /// <summary>
    /// Same pattern with the scene's LevelSelect, which must exist when the callback runs.
    /// </summary>
    void AdCallbackhandlerForLevelSelection(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FindObjectOfType<LevelSelect>().YesLevelSelectReward();
                Debug.Log("Level Selection Handler");
                break;
            case ShowResult.Failed:
                FindObjectOfType<LevelSelect>().NoLevelSelectReward();
                break;
            case ShowResult.Skipped:
            FindObjectOfType<LevelSelect>().NoLevelSelectReward();
                break;
        }
    }
//---------------------------------Admob Handles---------------------------------//

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    /// <summary>
    /// Failure is only logged. A new banner load happens only on the next RequestAdmobBanner call.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    /// <summary>
    /// Failure is only logged; the next load attempt comes from the next ShowAdmobRewardBasedVideo
    /// call.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    /// <summary>
    /// Closing neither sets nor clears a flag; rewards arrive only through the rewarded event.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        Debug.Log("Closed Or Something else");
    }

    /// <summary>
    /// Maps the saved purpose code to one flag: 1 gameplayNativeReward, 2 reSpawnPlayer, 3
    /// doubleReward, 4 playerSelectionReward, 5 mainMenuReward, 6 levelSelectionReward; any other
    /// code grants nothing. The amount and type are only logged, and the code is not reset
    /// afterwards.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);

        if (admobRewardPurpose == 1)
        {
            gameplayNativeReward = true;
        }else if (admobRewardPurpose == 2)
        {
            reSpawnPlayer = true;
        }else if (admobRewardPurpose == 3)
        {
            doubleReward = true;
        }else if (admobRewardPurpose == 4)
        {
            playerSelectionReward = true;
        }else if (admobRewardPurpose == 5)
        {
            mainMenuReward = true;
        }else if (admobRewardPurpose == 6)
        {
            levelSelectionReward = true;
        }
        

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion
}
