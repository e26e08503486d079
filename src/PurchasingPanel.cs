using Store;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store dialog. InitProduct shows it for one product; its buy button asks the app store and hands
/// the answer to the screen this panel serves (the level's GameStateManager, or the menus' screens).
/// </summary>
public class PurchasingPanel : MonoBehaviour
{
    public GameObject dialog;
    public Text titleText, messageText;
    public InfoDialoge infoDialoge;

    [Header("Screens Served")]
    [Space(2)]
    public GameStateManager gameStateManager;
    public LevelSelect levelSelect;
    public GearSelection gearSelection;
    public TopBarScript topBar;

    PurchingProduct.WhatProduct product;

    /// <summary>
    /// This object is always active, so it records whether the store sells before the screens check the
    /// HaveIAP flag to show their store buttons.
    /// </summary>
    void Awake()
    {
        PlayerPrefsManager.SetHaveIAP(AppStore.Sells() ? 3 : 0);
    }

    public void InitProduct(string title, string message, PurchingProduct.WhatProduct whatProduct)
    {
        titleText.text = title;
        messageText.text = message;
        product = whatProduct;
        dialog.SetActive(true);
    }

    public void Buy()
    {
        dialog.SetActive(false);
        if (AppStore.Purchase(product.ToString()))
            Purchased();
        else
            Failed();
    }

    void Purchased()
    {
        if (product == PurchingProduct.WhatProduct.NoAds)
        {
            if (gameStateManager != null)
                gameStateManager.YesNoAdsPurchased();
            else
                levelSelect.YesNoAdsPurchased();
            if (topBar != null)
                topBar.Initialization();
        }
        else if (product == PurchingProduct.WhatProduct.Levels)
        {
            levelSelect.LevelPurchased();
        }
        else if (product == PurchingProduct.WhatProduct.Weapons)
        {
            gearSelection.GunsPurchased();
        }
        else if (product == PurchingProduct.WhatProduct.Energy)
        {
            PlayerPrefsManager.SetEnergyPurchased(3);
            topBar.EnergyBarPurchased();
        }
    }

    void Failed()
    {
        if (gameStateManager != null)
            gameStateManager.InappFailed();
        else if (product == PurchingProduct.WhatProduct.NoAds)
            levelSelect.InappFailedButton();
        else if (product == PurchingProduct.WhatProduct.Levels)
            levelSelect.InappFailedButtonUnlockPanal();
        else
            infoDialoge.ShowInformation("Sorry! In App failed");
    }
}
