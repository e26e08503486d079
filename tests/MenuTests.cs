/*
 * xUnit facts for the splash and menu scenes, built on the same Play helpers as the level tests.
 * Menus and Levels open the main menu or the level selection and run optional steps, and Run
 * continues the script. Assertions read the screen text, where a name followed by (off) marks an
 * unavailable button, along with the log and saved PlayerPrefsManager values. Saved values are set
 * before a screen opens, because the screens read them when they are enabled. Static flags on
 * Advertisement, RewardBasedVideoAd and Store.AppStore choose the ad and purchase outcomes.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashShowsTheAgreementAndItsDismissalLoadsTheMenus()
    {
        // The splash screen is captured before any step runs. Menus then gets past the agreement
        // and reaches the menu scene.
        Assert.Contains("Agreement: This game shows ads", Program.Screen());
        Assert.StartsWith("== Menus ==", Menus());
    }

    [Fact]
    public void MainMenuOpensWhatSetNextAskedForAndRunsTheTutorial()
    {
        // A saved Next of 3 opens the level selection instead of the main menu. Switching to the
        // main menu then shows the first tutorial step, with PlayGame unavailable.
        PlayerPrefsManager.SetNext(3);
        string levels = Menus();
        Assert.Contains("S1Level1,", levels);
        Assert.DoesNotContain("PlayGame", levels);
        string menu = Run("click LevelSelection SetActive false", "click MainMenu SetActive true");
        Assert.Contains("PlayGame (off)", menu);
        Assert.Contains("CharacterNotify: Choose your character here", menu);
    }

    [Fact]
    public void TutorialStepsEnableOneButtonThenAllAndAreSaved()
    {
        // Finishing the character step leaves only Weapon available on return. After the gears
        // step, all five buttons are available and tutorial progress saves as 3.
        Menus("click Tutorial OnSelectCharacters");
        Assert.False(Host.Find("MainMenu").activeSelf);
        string weaponStep = Run("click CharacterSelection SetActive false", "click MainMenu SetActive true");
        Assert.Contains("Character (off), Weapon, PlayGame (off)", weaponStep);
        Assert.Contains("WeaponNotify", weaponStep);
        string done = Run("click Tutorial OnSelectGears", "click MainMenu SetActive false", "click MainMenu SetActive true");
        Assert.Contains("Character, Weapon, PlayGame, FreeCoins, StoreButton", done);
        Assert.Equal(3, PlayerPrefsManager.GetTutorials());
    }

    [Fact]
    public void TopBarShowsCashNameEnergyAndRefillsEnergyAfterTenMinutes()
    {
        // Energy 4 fills 40% of the bar. After the 60 s wait, the countdown reads 09:01.
        PlayerPrefsManager.SetCash(120);
        PlayerPrefsManager.SetEnergy(4);
        string bar = Menus("wait 60", "click TopBar GetEnergyBarInfo");
        Assert.Contains("Cash: 120", bar);
        Assert.Contains("PlayerName: Sniper", bar);
        Assert.Contains("EnergyFill: 40% filled", bar);
        Assert.Contains("You remaining energy is 4.", bar);
        Assert.Contains("You can collect after 09:01", bar);
        // 60 + 530 = 590 s is still short of the ten-minute refill. At 605 s the bar disappears
        // and energy jumps to 10.
        Assert.Contains("EnergyFill: 40%", Run("wait 530"));
        Assert.DoesNotContain("EnergyFill", Run("wait 15"));
        Assert.Equal(10, PlayerPrefsManager.GetEnergy());
    }

    [Fact]
    public void LevelButtonsAreOpenOrLockedBySavedProgress()
    {
        // Each story's next level past its saved progress is locked: S1Level4 and S2Level3, whose
        // image is also disabled. SetMap 2 saves the map.
        PlayerPrefsManager.SetLevelsOfStory_One(3);
        PlayerPrefsManager.SetLevelsOfStory_Two(2);
        string levels = Levels("click LevelSelection SetMap 2");
        Assert.Contains("S1Level3, S1Level4 (off)", levels);
        Assert.Contains("S2Level2, S2Level3 (off)", levels);
        Assert.False(Find<Image>("S2Level3").enabled);
        Assert.Equal(2, PlayerPrefsManager.GetMap());
    }

    [Fact]
    public void StoryOneLevelsNeedTheirGunAndStoryTwoLoadsDirectly()
    {
        // Level 6 needs gun 1, so the gear screen opens with an arrow and the current level stays
        // 1. With gun 1 selected, level 11 asks for gun 2.
        string gear = Levels("click LevelSelection SetMap 1", "click LevelSelection LoadLevel 6");
        Assert.Contains("Gun1Arrow: Select this gun for the level", gear);
        Assert.DoesNotContain("S1Level1", gear);
        Assert.Equal(1, PlayerPrefsManager.GetCurrentLevelOfStoryOne());
        PlayerPrefsManager.SetCurrentlySelectedGun(1);
        Assert.Contains("Gun2Arrow", Run("click GearSelection GoToPreviousScreen", "click LevelSelection LoadLevel 11"));
        // Level 7 loads with gun 1. Its progress starts at 0%, the scene arrives after 1 s, and
        // the current level is saved as 7.
        string loading = Run("click GearSelection GoToPreviousScreen", "click LevelSelection LoadLevel 7");
        Assert.Contains("LoadingRadial: 0% filled", loading);
        Assert.Contains("LoadingText: 0", loading);
        Assert.StartsWith("== StoryOne_Levels ==", Run("wait 1"));
        Assert.Equal(7, PlayerPrefsManager.GetCurrentLevelOfStoryOne());
        // Story two skips the gun check and saves its current level as 12.
        Assert.StartsWith("== StoryTwo_Levels ==", AnotherLevel(2, 12));
        Assert.Equal(12, PlayerPrefsManager.GetCurrentLevelOfStoryTwo());
    }

    [Fact]
    public void PlayLevelIsRefusedWithoutEnergyForTheChosenLevel()
    {
        // Zero energy refuses play. With gun 2 and 2 energy, level 14 is still refused, so it
        // costs more than 2.
        PlayerPrefsManager.SetEnergy(0);
        Assert.Contains("InfoText: Please wait for the energy to fill. You don't have enough energy.", Levels("click LevelSelection PlayLevel"));
        PlayerPrefsManager.SetCurrentlySelectedGun(2);
        PlayerPrefsManager.SetEnergy(2);
        string refused = Run("click InfoDialoge HideDialoges", "click LevelSelection LoadLevel 14", "click LevelSelection PlayLevel");
        Assert.Contains("InfoText: Please wait for the energy", refused);
    }

    [Fact]
    public void GearScreenBuysWithCashOrAsksForCashAndSelectReturnsToItsOpener()
    {
        // Gun 0 selected from a gear screen opened by the main menu returns to the main menu.
        // Opened from the level selection, gear shows gun 1 at 500.
        PlayerPrefsManager.SetCash(600);
        Assert.Contains("PlayGame", Menus("click MainMenu SetActive false", "click GearSelection SetActive true", "click Gun0 SelectCharacter"));
        string gear = Run("click MainMenu SetActive false", "click LevelSelection SetActive true", "click LevelSelection CharacterSelection");
        Assert.Contains("Gun1Price: 500", gear);
        // Gun 2 is unaffordable, so the need-cash dialog opens and the device vibrates. Buying gun
        // 1 leaves 600 − 500 = 100 and turns its button to Select.
        Assert.Contains("NeedCashText: You need more cash.", Run("click Gun2 BuyCharacter"));
        Assert.Contains("Vibrate", log.ToString());
        string bought = Run("click NeedCash SetActive false", "click Gun1 BuyCharacter");
        Assert.Contains("Gun1Select, Gun2Buy", bought);
        Assert.Contains("Cash: 100", bought);
        // Selecting gun 1 returns to the level list and saves it. ShowArrow 2 shows an arrow that
        // is gone after 2.1 s.
        Assert.Contains("S1Level1", Run("click Gun1 SelectCharacter"));
        Assert.Equal(1, PlayerPrefsManager.GetCurrentlySelectedGun());
        Assert.Contains("Gun2Arrow", Run("click LevelSelection CharacterSelection", "click GearSelection ShowArrow 2"));
        Assert.DoesNotContain("Gun2Arrow", Run("wait 2.1"));
    }

    [Fact]
    public void FreeCoinsComeByUnityAdsElseAdMobElseNoVideo()
    {
        // Unity Ads pays 50 and closes the cash dialog. With Unity Ads not ready, AdMob pays 50
        // each time (50 → 100 → 150). With no AdMob fill either, no video is found and cash stays
        // 150.
        Assert.Contains("InfoText: You received coins 50 cash", Menus("click CashDialog SetActive true", "click MainMenu GetFreeCoins"));
        Assert.False(Host.Find("CashDialog").activeSelf);
        Advertisement.isReady = false;
        Assert.Contains("Cash: 100", Levels("click LevelSelection GetFreeCoins", "wait 0.1"));
        Assert.Contains("Cash: 150", Run("click LevelSelection CharacterSelection", "click GearSelection GetFreeCoins", "wait 0.1"));
        RewardBasedVideoAd.fills = false;
        AdsManager.instance.RequestAdmobRewardBasedVideo();
        Assert.Contains("InfoText: No video found! Try again later.", Run("click GearSelection GetFreeCoins"));
        Assert.Equal(150, PlayerPrefsManager.GetCash());
    }

    [Fact]
    public void StoreSellsByFlagsFailsUnpaidAndHandsPaidProductsToTheirScreens()
    {
        // Each store button fills the purchasing panel. Purchases fail until Store.AppStore.pays
        // is set, and ads-purchased stays 0.
        string menu = Levels("click TopBar PurchaseNoAdsBtn");
        Assert.Contains("StoreMessage: Are you want to remove ads from your game in 1.99$ ?", menu);
        Assert.Contains("LevelsNoAds, UnlockAllLevels", menu);
        Assert.Contains("InfoText: Sorry! In App failed", Run("click PurchasingPanel Buy"));
        Assert.Contains("InfoText: Sorry! In App failed", Run("click InfoDialoge HideDialoges", "click TopBar PurchaseEnergyBtn", "click PurchasingPanel Buy"));
        Assert.Equal(0, PlayerPrefsManager.GetAdsPurchased());
        Store.AppStore.pays = true;
        // The paid levels pack unlocks through S1Level14 and S2Level1 and removes its own button.
        // Energy saves EnergyPurchased as 3 and hides the bar, and no-ads hides its button.
        string levels = Run("click InfoDialoge HideDialoges", "click LevelSelection PurchaseLevelsBtn", "click PurchasingPanel Buy");
        Assert.Contains("S1Level14, S2Level1", levels);
        Assert.DoesNotContain("UnlockAllLevels", levels);
        string energy = Run("click TopBar PurchaseEnergyBtn", "click PurchasingPanel Buy");
        Assert.DoesNotContain("EnergyBar", energy);
        Assert.Equal(3, PlayerPrefsManager.GetEnergyPurchased());
        string noAds = Run("click TopBar PurchaseNoAdsBtn", "click PurchasingPanel Buy");
        Assert.Contains("InfoText: Congratulation! You removed ads", noAds);
        Assert.DoesNotContain("NoAds", noAds);
        // The weapons pack makes all three guns selectable and removes its own button.
        string guns = Run("click InfoDialoge HideDialoges", "click LevelSelection CharacterSelection", "click GearSelection PurchaseWeaponsBtn", "click PurchasingPanel Buy");
        Assert.Contains("Gun0Select, Gun1Select, Gun2Select", guns);
        Assert.DoesNotContain("UnlockAllGuns", guns);
    }

    [Fact]
    public void LevelObjectiveTypesTheBriefingOfEachMap()
    {
        // Index 5 is mission 6, with a reward of 220 and an energy cost of 2. After 1 s the
        // objective is only partly typed.
        string one = Levels("click LevelObjective SetObjectiveIndex 5", "wait 1");
        Assert.Contains("MissionNo: Mission No. 6", one);
        Assert.Contains("MissionObjective: Hit the f", one);
        Assert.Contains("LevelCash: Reward 220", one);
        Assert.Contains("EnergyCost: 2", one);
        // On map 2, StopTexting shows the whole objective at once, together with the experience
        // line.
        string two = Run("click LevelSelection SetMap 2", "click LevelObjective SetObjectiveIndex 0", "click LevelObjective StopTexting");
        Assert.Contains("MissionObjective: Eliminate the poacher at the waterhole.", two);
        Assert.Contains("Experience: Exp +15", two);
    }

    [Fact]
    public void BackButtonShowsAnInterstitialUntilAdsAreBought()
    {
        Levels("click LevelSelection ShowAdsOnBackButton");
        Assert.Contains("Interstitial ad logged impression.", log.ToString());
        // The log is cleared so the earlier impression cannot satisfy the next check. Once
        // ads-purchased is 3, the back button logs no interstitial.
        log.GetStringBuilder().Clear();
        PlayerPrefsManager.SetAdsPurchased(3);
        Run("click LevelSelection ShowAdsOnBackButton");
        Assert.DoesNotContain("Interstitial", log.ToString());
    }

    [Fact]
    public void GunModelWearsTheSavedSkin()
    {
        // The skin index is written under its raw PlayerPrefs key, and index 2 dresses GunModel in
        // material Skin2.
        PlayerPrefs.SetInt("CurrentlySelectedSkin", 2);
        Levels("click LevelSelection CharacterSelection");
        Assert.Equal("Skin2", Find<MeshRenderer>("GunModel").material.name);
    }

    [Fact]
    public void LevelReseterKeepsTheMapWhenItsPanelCloses()
    {
        // Closing the level panel keeps map 2 in the static map checker.
        Levels("click LevelSelection SetMap 2", "click LevelSelection SetActive false");
        Assert.Equal(2, LevelReseter.mapCheckerStatic);
    }
}
