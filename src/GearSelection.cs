/*
 * Runs the gun selection screen. Another screen passes itself in through TakeMyReference, and
 * GoToPreviousScreen later hides this screen and reactivates that one, or the main menu when none
 * was given. Gun components call back through CharacterSelected and ShowArrow, and a completed gun
 * purchase unlocks every gun in the array. Rewarded-video coins are paid either directly or by
 * polling a flag that AdsManager raises. Purchase buttons are shown or hidden from stored flags
 * each time the screen is enabled.
 */
using UnityEngine;

public class GearSelection : MonoBehaviour {

    public GameObject levelSelection;
    public Gun[] guns;
    public GameObject mainMenu;

    /// <summary>
    /// Screen to return to. It stays null until TakeMyReference is called, which makes
    /// GoToPreviousScreen fall back to mainMenu.
    /// </summary>
    GameObject previousScreen;

    public GameObject cashDia;

    public TopBarScript topBar;
    public InfoDialoge infoDialoge;

    public GameObject[] noAdButton;

    public GameObject[] unlockAllButton;

    public PurchasingPanel purchaingDia;

    void OnEnable()
    {
        CheckForIAPButton();
    }

    public void CharacterSelected()
    {
        GoToPreviousScreen();
    }

    public void TakeMyReference(GameObject reference)
    {
        previousScreen = reference;
        levelSelection.SetActive(false);
        gameObject.SetActive(true);
    }

	private void Update () {
        // AdsManager raises this flag after a rewarded video. Clearing it before paying out means
        // each raised flag pays once, not once per frame.
        if (AdsManager.instance != null && AdsManager.instance.playerSelectionReward)
        {
            AdsManager.instance.playerSelectionReward = false;
            YesLevelSelectReward();
        }
    }

    public void GetFreeCoins()
    {
        // Unity Ads is tried first, then the AdMob rewarded video. When neither is loaded, the
        // failure message is shown at once.
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForCharacterSelectCoins();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo(4);
        }
        else
        {
            NoLevelSelectReward();
        }
    }
    public void YesLevelSelectReward()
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
    public void PurchaseWeaponsBtn()
    {
        purchaingDia.InitProduct("Store", "Are you want to unlock all guns in your game in 1.99$ ?", PurchingProduct.WhatProduct.Weapons);
    }

    public void ShowArrow(int index)
    {
        guns[index].ShowGunArrow();
    }

    void CheckForIAPButton()
    {
        // A stored value of 3 marks a flag as set. Without the IAP flag both button groups are
        // hidden; with it, each group shows only while its own purchase is not yet recorded.
        if (PlayerPrefsManager.GetHaveIAP() == 3)
        {
            if(PlayerPrefsManager.GetAdsPurchased() == 3)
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
            if (PlayerPrefsManager.GetUnlockAllGuns() == 3)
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

    public void GoToPreviousScreen()
    {
        gameObject.SetActive(false);
        if (previousScreen != null)
            previousScreen.SetActive(true);
        else
            mainMenu.SetActive(true);
    }
    public void GunsPurchased()
    {
        // Each Gun writes its own unlock flag and refreshes its buttons. The final check then
        // hides the unlock-all buttons because this flag is now 3.
        PlayerPrefsManager.SetUnlockAllGun(3);
        foreach (Gun gun in guns)
        {
            gun.UnlockGun();
        }
        CheckForIAPButton();
    }
}
