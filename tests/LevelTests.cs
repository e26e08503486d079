/*
 * xUnit facts that drive the gameplay scene through the Play base class. Each test starts a level
 * with Level or AnotherLevel and feeds a script of "click <object> <method> [args]" and "wait
 * <seconds>" steps through Run. It then checks the returned screen text, the accumulated log of
 * analytics, sound and ad messages, saved PlayerPrefsManager values, and scene objects reached
 * through Host. Steps inside one Run act in order, so each step sees the state the earlier ones
 * left. Static flags such as Advertisement.isReady and RewardBasedVideoAd.fills are flipped
 * mid-test to choose which ad path the game takes.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Pressing OK on the briefing is what starts play, so most tests send it before checking the
    /// timer, wind, results or pause behaviour.
    /// </summary>
    const string Ok = "click GameStateManager OkButton";

    [Fact]
    public void LevelLoaderShowsTheSavedLevelInItsEnvironmentAndLogsItsStart()
    {
        // Map 1, level 3: only Level3 is active, the numbered environment clone is spawned, and
        // the start event carries the map in its name and the level in level_index.
        Level(1, 3);
        Assert.True(Host.Find("Level3").activeSelf);
        Assert.False(Host.Find("Level2").activeSelf);
        Assert.NotNull(Host.Find("Environment3(Clone)"));
        Assert.Contains("Analytics: level_start_1 level_index=3", log.ToString());
        // Map 2 spawns the unnumbered Environment prefab rather than a numbered one.
        AnotherLevel(2, 2);
        Assert.NotNull(Host.Find("Environment(Clone)"));
        Assert.Contains("Analytics: level_start_2 level_index=2", log.ToString());
    }

    [Fact]
    public void BriefingTypesTheObjectiveAndHintOfEachMapAndGatesCutScenes()
    {
        // The two-second wait lets the briefing finish before the screen is captured; the player
        // clone already exists at this point.
        string briefing = Level(1, 1, "wait 2");
        Assert.Contains("Objective: Eliminate the guard on the watchtower.", briefing);
        Assert.Contains("Hint: Hold your breath to steady the scope.", briefing);
        Assert.Contains("buttons: Play", briefing);
        Assert.NotNull(Host.Find("Player(Clone)"));
        // Three Next presses move past the briefing into the cut scene, which removes the player
        // clone. Skip is still absent after the final 3.9 s wait and appears only 0.2 s later.
        string cutScene = Run("click GameStateManager NextButton", "wait 0.1", "click GameStateManager NextButton", "wait 0.1",
            "click GameStateManager NextButton", "wait 3.9");
        Assert.Contains("Hint: The enemy sniper glints before he fires.", cutScene);
        Assert.DoesNotContain("Skip", cutScene);
        Assert.Null(Host.Find("Player(Clone)"));
        Assert.Contains("buttons: Skip", Run("wait 0.2"));
        // With story one's current level saved as 8, the next cut scene never offers Skip, even
        // after six seconds.
        PlayerPrefsManager.SetCurrentLevelOfStoryOne(8);
        Assert.DoesNotContain("Skip", Run("click GameStateManager NextButton", "wait 6"));
        // CutSceneCompleted returns to the briefing, which again offers Play.
        Assert.Contains("buttons: Play", Run("click GameStateManager CutSceneCompleted"));
        // Each map keeps its own hint text, so levels 3 and 4 of map 2 show different hints.
        Assert.Contains("Hint: Aim at the driver's window.", AnotherLevel(2, 3));
        Assert.Contains("Hint: Guards change shift every minute.", AnotherLevel(2, 4));
    }

    [Fact]
    public void OkStartsPlayWithTheTimerAndThePlayerWithItsLimitsAndWindOrDistance()
    {
        // Map 1 level 2 is a wind level. Right after OK the clock reads 00:29, which fits a
        // 30-second budget shown rounded down.
        string wind = Level(1, 2, Ok);
        Assert.Contains("Time: 00:29", wind);
        Assert.Contains("InfoGame: Wind : 7", wind);
        Assert.Contains("LevelInfo: Look at the bottom of the Screen. Wind is blowing at the speed of 7km/h", wind);
        Assert.Contains("buttons: Pause", wind);
        // The spawned SniperController receives the level's horizontal and look limits and the
        // wind speed, and the selected gun receives the same wind value of 7.
        var player = Find<SniperController>("Player(Clone)");
        Assert.Equal(new Vector2(40, -40), player.horizontalLimmits);
        Assert.Equal(new Vector2(-10, 15), player.seeLimmits);
        Assert.Equal(7, player.windSpeed);
        Assert.Equal(7, Find<SelectedGun>("SelectedGun").wind);
        Assert.True(Host.Find("Enemies2").activeSelf);
        // The following level is a distance level instead: both the LevelInfo line and the
        // controller's distance report 300.
        string distance = Run("click GameStateManager NextButton", "wait 0.1", Ok);
        Assert.Contains("LevelInfo: Look at the bottom of the Screen. Target is 300 meter away.", distance);
        Assert.Equal(300, Find<SniperController>("Player(Clone)").distance);
    }

    [Fact]
    public void TimerCountsDownSoundsTheAlarmAndFailsAtZeroWhereTheRingEmptiesToTheFinalPart()
    {
        // Worked timing: 30 − 19.5 = 10.5 shows as 00:10 with no alarm yet. The extra 0.6 s passes
        // the ten-second mark, and the alarm then sounds.
        Assert.Contains("Time: 00:10", Level(1, 1, Ok, "wait 19.5"));
        Assert.DoesNotContain("Sound: alarm", log.ToString());
        Run("wait 0.6");
        Assert.Contains("Sound: alarm", log.ToString());
        // Ten more seconds empty the clock. The game stops running, timeScale drops to almost
        // zero, and the first fail part offers SkipLevel.
        string over = Run("wait 10");
        Assert.Contains("Time: 00:00", over);
        Assert.Contains("TimesUp: Time Over.", over);
        Assert.False(GameStateManager.isGameRunning);
        Assert.True(Time.timeScale < 0.001f);
        Assert.Contains("SkipLevel", over);
        // Five seconds later the final part replaces SkipLevel with the Retry, Levels and Main
        // Menu buttons.
        string final = Run("wait 5");
        Assert.Contains("FailRetry, FailLevels, FailMainMenu", final);
        Assert.DoesNotContain("SkipLevel", final);
    }

    [Fact]
    public void LevelFailedSpendsTheMapsEnergyAndShowsTheFailScreen()
    {
        // The argument 1 delays the fail screen: SkipLevel is absent at first and appears after
        // 1.1 s.
        string waiting = Level(1, 1, Ok, "click GameStateManager LevelFailed 1");
        Assert.DoesNotContain("SkipLevel", waiting);
        Assert.Contains("SkipLevel", Run("wait 1.1"));
        // One map 1 level takes energy from 10 to 9. The map 2 failure below takes 2 more, from 9
        // to 7.
        Assert.Equal(9, PlayerPrefsManager.GetEnergy());
        Assert.Contains("Analytics: level_fail_1 level_index=1", log.ToString());
        AnotherLevel(2, 1, Ok, "click GameStateManager LevelFailed");
        Assert.Equal(7, PlayerPrefsManager.GetEnergy());
        Assert.Contains("FailRetry, FailLevels, FailMainMenu", Run("wait 5"));
    }

    [Fact]
    public void LevelCompletedPaysCashUnlocksTheNextLevelAndAsksForARatingEverySecondWin()
    {
        // The base reward of 100 plus the calculated 25 gives 125, which is saved. This first win
        // unlocks story one level 2 and does not ask for a rating.
        string won = Level(1, 1, Ok, "click GameStateManager CalculateCashForLevel 25", "click GameStateManager LevelCompleted");
        Assert.Contains("CashEarned: Cash earned : 125", won);
        Assert.DoesNotContain("RateText", won);
        Assert.Equal(125, PlayerPrefsManager.GetCash());
        Assert.Equal(2, PlayerPrefsManager.GetLevelsOfStory_One());
        Assert.Equal(9, PlayerPrefsManager.GetEnergy());
        Assert.Contains("Analytics: level_complete_1 level_index=1", log.ToString());
        // LevelCompleted 2 delays the result: after 1.9 s no cash screen is shown yet. Because
        // this is the second win, the rating prompt appears 0.2 s later.
        Assert.DoesNotContain("CashEarned", Run("click GameStateManager NextButton", "wait 0.1", Ok, "click GameStateManager LevelCompleted 2", "wait 1.9"));
        Assert.Contains("RateText: Enjoying the game? Rate us!", Run("wait 0.2"));
        // The second win raises the saved cash from 125 to 245.
        Assert.Equal(245, PlayerPrefsManager.GetCash());
    }

    [Fact]
    public void SurvivalPaysThirtyAKillAndGameplayTextsShow()
    {
        // SurvivalComplete with 4 kills pays 4 × 30 = 120. The killing and information texts are
        // shown on the same screen.
        string screen = Level(1, 1, Ok, "click GameStateManager SurvivalComplete 0 4", "click GameStateManager ShowKillingText \"Head shot\"",
            "click GameStateManager SetInformation \"Enemy spotted\"");
        Assert.Contains("CashEarned: Cash earned : 120", screen);
        Assert.Contains("Killing: Head shot", screen);
        Assert.Contains("Info: Enemy spotted", screen);
        Assert.Equal(120, PlayerPrefsManager.GetCash());
    }

    [Fact]
    public void PauseShowsAnInterstitialAndFreezesTimeUntilResume()
    {
        // While paused, the clock stays at 00:29 through a 3 s wait and an interstitial impression
        // is logged.
        string paused = Level(1, 1, Ok, "click GameStateManager PauseGame", "wait 3");
        Assert.Contains("Time: 00:29", paused);
        Assert.Contains("Resume", paused);
        Assert.Contains("Interstitial ad logged impression.", log.ToString());
        // After ResumeGame, the same 3 s wait takes the clock from 00:29 to 00:26.
        string resumed = Run("click GameStateManager ResumeGame", "wait 3");
        Assert.DoesNotContain("Resume", resumed);
        Assert.Contains("Time: 00:26", resumed);
    }

    [Fact]
    public void NavigationButtonsLoadTheirScenesAndAlternateAds()
    {
        // Retry reloads level 1 and shows a Unity Ads video. Main Menu then shows an AdMob
        // interstitial, so consecutive navigations use different networks.
        Assert.Contains("buttons: Play", Level(1, 1, Ok, "click GameStateManager RetryButton", "wait 0.1"));
        Assert.True(Host.Find("Level1").activeSelf);
        Assert.Contains("Unity Ads: showing video", log.ToString());
        Assert.Contains("PlayGame", Run("click GameStateManager MainMenuButton", "wait 0.1"));
        Assert.Contains("Interstitial ad logged impression.", log.ToString());
        // Loading level 4 from the level selection and pressing Next twice returns to the menus,
        // with story one's current level saved as 6.
        PlayerPrefsManager.SetCurrentLevelOfStoryOne(4);
        Assert.StartsWith("== StoryOne_Levels", Run("click MainMenu SetActive false", "click LevelSelection SetActive true", "click LevelSelection LoadLevel 4", "wait 1", "click GameStateManager NextButton", "wait 0.1"));
        Assert.Contains("S1Level1", Run("click GameStateManager NextButton", "wait 0.1"));
        Assert.Equal(6, PlayerPrefsManager.GetCurrentLevelOfStoryOne());
        PlayerPrefsManager.SetCurrentlySelectedGun(2);
        // With gun 2 selected, level 10 also returns to the level list. Level 14 goes back to the
        // main menu instead and clears the Next request to 0.
        Assert.Contains("S1Level1", Run("click LevelSelection LoadLevel 10", "wait 1", "click GameStateManager NextButton", "wait 0.1"));
        Assert.Contains("PlayGame", Run("click LevelSelection LoadLevel 14", "wait 1", "click GameStateManager NextButton", "wait 0.1"));
        Assert.Equal(0, PlayerPrefsManager.GetNext());
        // Story two's level 13 returns to its own list and saves a Next request of 3, the value
        // that opens the level selection in MenuTests.
        Assert.StartsWith("== StoryTwo_Levels", Run("click MainMenu SetActive false", "click LevelSelection SetActive true", "click LevelSelection SetMap 2",
            "click LevelSelection LoadLevel 13", "wait 1", "click GameStateManager NextButton", "wait 0.1"));
        Assert.Contains("S2Level1", Run("click GameStateManager NextButton", "wait 0.1"));
        Assert.Equal(3, PlayerPrefsManager.GetNext());
    }

    [Fact]
    public void VideosDoubleTheRewardOrSkipTheLevelElseNoVideoIsFound()
    {
        // Doubling the base reward of 100 gives 200, and the info dialog confirms it.
        string doubled = Level(1, 1, Ok, "click GameStateManager LevelCompleted", "click GameStateManager DoubleRewardVideo");
        Assert.Contains("CashEarned: Cash earned : 200", doubled);
        Assert.Contains("InfoText: Doubled the reward", doubled);
        Assert.Equal(200, PlayerPrefsManager.GetCash());
        // With Unity Ads not ready, the double reward goes through the AdMob video and still pays
        // 200, so cash rises from 200 to 400.
        Advertisement.isReady = false;
        Run("click InfoDialoge HideDialoges", "click GameStateManager RetryButton", "wait 0.1", Ok, "click GameStateManager LevelCompleted",
            "click GameStateManager DoubleRewardVideo", "wait 0.1");
        Assert.Equal(400, PlayerPrefsManager.GetCash());
        // Watching a video on a failed level completes it and unlocks story one up to level 3.
        string skipped = Run("click InfoDialoge HideDialoges", "click GameStateManager NextButton", "wait 0.1", Ok, "click GameStateManager LevelFailed",
            "click GameStateManager SkipLevelWatchVideo", "wait 0.1");
        Assert.Contains("InfoText: Level Completed !", skipped);
        Assert.Equal(3, PlayerPrefsManager.GetLevelsOfStory_One());
        // Once a new AdMob rewarded request gets no fill, both skip and double report that no
        // video was found.
        RewardBasedVideoAd.fills = false;
        AdsManager.instance.RequestAdmobRewardBasedVideo();
        Assert.Contains("InfoText: No video found! Try again later.", Run("click InfoDialoge HideDialoges", "click GameStateManager SkipLevelWatchVideo"));
        Assert.Contains("InfoText: No video found!", Run("click InfoDialoge HideDialoges", "click GameStateManager DoubleRewardVideo"));
    }

    [Fact]
    public void SoundAndMusicTogglesAreSavedAndAppliedOnEnable()
    {
        // Both toggles are switched off from the pause menu. Sound is saved as ambient sound 0,
        // and the Music object is disabled.
        string off = Level(1, 1, Ok, "click GameStateManager PauseGame", "click SoundToggle isOn false", "click GameStateManager OnValueChangeSound",
            "click MusicToggle isOn false", "click GameStateManager OnValueChangeMusic");
        Assert.Contains("SoundOff: Sound off", off);
        Assert.Contains("MusicOff: Music off", off);
        Assert.Equal(0, PlayerPrefsManager.GetAmbientSound());
        Assert.False(Host.Find("Music").activeSelf);
        // After a retry, pausing again restores the saved state when the menu is enabled: Sound
        // off is shown and ButtonSound stays hidden.
        string reloaded = Run("click GameStateManager RetryButton", "wait 0.1", Ok, "click GameStateManager PauseGame");
        Assert.Contains("SoundOff: Sound off", reloaded);
        Assert.False(Host.Find("ButtonSound").activeSelf);
    }

    [Fact]
    public void SensitivityIsSavedOnChangeAndRestoredOnEnable()
    {
        // The value 0.7 is saved when the slider changes and is read back into the slider of the
        // reloaded scene.
        Level(1, 1, Ok, "click GameStateManager PauseGame", "click Sensitivity OnValueChanged 0.7", "click GameStateManager RetryButton", "wait 0.1");
        Assert.Equal(0.7f, Find<UnityEngine.UI.Slider>("SensitivitySlider").value);
    }

    [Fact]
    public void AdsManagerStaysOneAcrossScenesAndMapsRewardPurposesToFlags()
    {
        // The loop covers purposes 1 to 6, and the assertion expects all six reward flags raised
        // afterwards.
        AdsManager ads = AdsManager.instance;
        for (int purpose = 1; purpose <= 6; purpose++)
            ads.ShowAdmobRewardBasedVideo(purpose);
        Assert.True(ads.gameplayNativeReward && ads.reSpawnPlayer && ads.doubleReward && ads.playerSelectionReward && ads.mainMenuReward && ads.levelSelectionReward);
        ads.RequestAdmobBanner();
        ads.ShowAdmobInterstitial();
        Assert.Contains("HandleAdLoaded event received", log.ToString());
        Assert.Contains("HandleInterstitialOpened event received", log.ToString());
        // Loading Splash from the menus must not create a second AdsManager. The static instance
        // and the object FindObjectOfType returns must be the same one.
        Menus("click MainMenu SetActive false");
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        Run("wait 0.1");
        Assert.Same(ads, AdsManager.instance);
        Assert.Same(ads, Object.FindObjectOfType<AdsManager>());
    }
}
