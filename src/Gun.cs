/*
 * Drives one gun slot on the gear screen. Its price comes from gameData.gunPrice at gunIndex, and
 * its stored unlock flag decides whether the buy button and price or the select button is shown.
 * Buying spends cash through PlayerPrefsManager, and selecting saves gunIndex and returns through
 * GearSelection.
 */
using UnityEngine;

using UnityEngine.UI;

public class Gun : MonoBehaviour
{
    public int gunIndex;
    public GearSelection gearSelection;
    public GameData gameData;
    public TopBarScript topBar;

    public GameObject selectButton;
    public GameObject buyButton;

    public GameObject arrow;

    public Text priceText;

    public GameObject needCashDialoge;
    public AudioSource buttonAudioSource;

    void Awake()
    {
        Initilization();
        CheckForLock();
    }

    void Initilization()
    {
        priceText.text = gameData.gunPrice[gunIndex].ToString();
    }

    public void ShowGunArrow()
    {
        arrow.SetActive(true);
        // Invoke finds HideArrow by name, so renaming that method stops the arrow from hiding
        // after two seconds.
        Invoke("HideArrow", 2.0f);
    }

    void HideArrow()
    {
        arrow.SetActive(false);
    }

    public void CheckForLock()
    {
        if (PlayerPrefsManager.GetUnlockGun(gunIndex) == 3)
        {
            buyButton.SetActive(false);
            priceText.transform.gameObject.SetActive(false);
            selectButton.SetActive(true);
        }
        else
        {
            selectButton.SetActive(false);
            priceText.transform.gameObject.SetActive(true);
            buyButton.SetActive(true);
        }
    }

    public void SelectCharacter()
    {
        buttonAudioSource.Play();
        PlayerPrefsManager.SetCurrentlySelectedGun(gunIndex);
        gearSelection.CharacterSelected();

    }

    public void UnlockGun()
    {
        PlayerPrefsManager.SetUnlockGun(gunIndex, 3);
        CheckForLock();
    }

    public void BuyCharacter()
    {
        buttonAudioSource.Play();
        // Equal cash is enough. With price 200 and cash 200 the gun is unlocked and 200 is
        // deducted; with cash 150 the need-cash dialog opens instead.
        if (gameData.gunPrice[gunIndex] <= PlayerPrefsManager.GetCash())
        {
            PlayerPrefsManager.SetUnlockGun(gunIndex, 3);
            PlayerPrefsManager.DeductCash(gameData.gunPrice[gunIndex]);
            CheckForLock();
            topBar.Initialization();
        }
        else
        {
            needCashDialoge.SetActive(true);
            Handheld.Vibrate();
        }
    }
}
