using UnityEngine;

/// <summary>
/// Character selection screen.
/// </summary>
public class CharacterSelection : MonoBehaviour
{
    public GameObject mainMenu;

    /// <summary>
    /// The tutorial's character step opens this screen in place of the main menu.
    /// </summary>
    public void ForTurorial()
    {
        mainMenu.SetActive(false);
        gameObject.SetActive(true);
    }
}
