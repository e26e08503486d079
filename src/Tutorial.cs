/*
 * Guides the player through a first-run tutorial: select a character, then a weapon. Init shows
 * the step for tutCounter and locks every listed button except the one for that step.
 * OnSelectCharacters and OnSelectGears advance the counter, and the next Init call shows the next
 * step. Step 2 unlocks everything and stores 3, after which every entry point returns at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    [Header("Character")]
    [Space(2)]
    public CharacterSelection charSel;
    public Button characterButton;
    public GameObject characterButtonExtra, characterNotify;
    
    [Header("Guns")]
    [Space(2)]
    public GearSelection gearSel;
    public Button weaponButton;
    public GameObject weaponButtonExtra, weaponNotify;

    /// <summary>
    /// Starts at 0 and is not saved, so a tutorial left partway through starts again at step 0 the
    /// next time the object is created.
    /// </summary>
    int tutCounter;

    //Buttons To Dissable
    public Button[] allButtons;
    //Extras To Dissable
    public GameObject[] extrasToHide;

    public void Init()
    {
        if(PlayerPrefsManager.GetTutorials() == 3)
        {
            return;
        }
        // Only displays the current step; the counter advances in OnSelectCharacters and
        // OnSelectGears.
        ShowTutorial(tutCounter);   
    }

    void ShowTutorial(int counter)
    {
        if(counter == 0)
        {
            DeactiveAllButtons();
            characterButton.interactable = true;
            characterButtonExtra.SetActive(true);
            characterNotify.SetActive(true);
            weaponNotify.SetActive(false);
        }
        else if(counter == 1)
        {
            DeactiveAllButtons();
            weaponButton.interactable = true;
            weaponButtonExtra.SetActive(true);
            characterNotify.SetActive(false);
            weaponNotify.SetActive(true);
        }
        else if(counter == 2)
        {
            // Final step: everything is unlocked, and storing 3 makes Init and both selection
            // handlers return immediately from now on.
            ActiveAllButtons();
            characterNotify.SetActive(false);
            weaponNotify.SetActive(false);
            PlayerPrefsManager.SetTutorials(3);
        }
    }

    void DeactiveAllButtons()
    {
        foreach (var item in allButtons)
        {
            item.interactable = false;
        }
        foreach (var item in extrasToHide)
        {
            item.SetActive(false);
        }
    }

    void ActiveAllButtons()
    {
        foreach (var item in allButtons)
        {
            item.interactable = true;
        }
        foreach (var item in extrasToHide)
        {
            item.SetActive(true);
        }
    }


    public void OnSelectCharacters()
    {
        if(PlayerPrefsManager.GetTutorials() == 3)
        {
            return;
        }
        charSel.ForTurorial();
        tutCounter++;
    }

    public void OnSelectGears()
    {
        if(PlayerPrefsManager.GetTutorials() == 3)
        {
            return;
        }
        tutCounter++;
    }
}
