/*
 * Fills the top bar from stored player data each time it is enabled: the name, cash, an energy
 * gauge and a no-ads button. Awake caches the energy bar's children so InitEnergyBar can hide them
 * later. Initialization reads the PlayerPrefsManager values and sets the UI, and
 * EnergyBarPurchased runs it again after a purchase. The purchase buttons pass a product type to
 * the purchasing panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour
{
    public Text nameText, cashText;
    public GameObject noAdButton, energyBar;
    public Image energyBarImg;
    public InfoDialoge infoDia;
    public PurchasingPanel purchaingDia;
    private List<GameObject> childs = new List<GameObject>();

    private void Awake()
    {
        int childCount = energyBar.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            childs.Add(energyBar.transform.GetChild(i).gameObject);
        }
    }

    void OnEnable ()
    {
        Initialization();
	}

    public void Initialization()
    {
        cashText.text = PlayerPrefsManager.GetCash().ToString();
        nameText.text = PlayerPrefsManager.GetPlayerName();
        InitEnergyBar();
        CheckForIAPButton();
    }

    public void PurchaseNoAdsBtn()
    {
        purchaingDia.InitProduct("Store", "Are you want to remove ads from your game in 1.99$ ?", PurchingProduct.WhatProduct.NoAds);
    }

    /// <summary>
    /// Does nothing when the energy-purchased value is 3. Otherwise, below 10 energy it appends the
    /// wait time from the scene's EnergyBar; for example, energy 4 shows 4 followed by the
    /// remaining time.
    /// </summary>
    public void GetEnergyBarInfo()
    {
        if(PlayerPrefsManager.GetEnergyPurchased() == 3)
        {
            return;
        }
        EnergyBar e = FindObjectOfType<EnergyBar>();
        if(PlayerPrefsManager.GetEnergy() < 10)
        {
            infoDia.ShowInformation("You remaining energy is " + PlayerPrefsManager.GetEnergy()+".\n Energy bar automatically fills after 10 minutes.\nYou can collect after " +e.TimeRemaining()); 
        }else{
            infoDia.ShowInformation("You remaining energy is " + PlayerPrefsManager.GetEnergy()+".\n Energy bar automatically fills after 10 minutes."); 
        }
        
    }

    void CheckForIAPButton()
    {
        // The no-ads button is shown only when the IAP value is 3 and the ads-purchased value is
        // not 3.
        if (PlayerPrefsManager.GetHaveIAP() == 3)
        {
            if(PlayerPrefsManager.GetAdsPurchased() == 3)
            {
                noAdButton.SetActive(false);
            }else{
                noAdButton.SetActive(true);
            }
        }else{
            noAdButton.SetActive(false);
        }
    }

    /// <summary>
    /// When the energy-purchased value is 3, the bar and its cached children are hidden and energy
    /// is set to 10 on every call. The fill is energy divided by 10, so 7 gives 0.7.
    /// </summary>
    public void InitEnergyBar()
    {
        if(PlayerPrefsManager.GetEnergyPurchased() == 3)
        {
            energyBar.SetActive(false);
            energyBar.GetComponent<Button>().interactable = false;
            foreach (var item in childs)
            {
                item.SetActive(false);
            }
            PlayerPrefsManager.SetEnergy(10);
        }
        int energy = PlayerPrefsManager.GetEnergy();
        energyBarImg.fillAmount = energy/10.0f;
    }

    public void PurchaseEnergyBtn()
    {
        purchaingDia.InitProduct("Store", "Are you want to remove energy from your game in 1.99$ ?", PurchingProduct.WhatProduct.Energy);
    }

    public void EnergyBarPurchased()
    {
        Initialization();
    }
}
