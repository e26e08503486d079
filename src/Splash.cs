using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// First scene: once the agreement dialog is dismissed, the menus load.
/// </summary>
public class Splash : MonoBehaviour
{
    public string menuSceneName = "Menus";

    public void GDPRDone()
    {
        SceneManager.LoadScene(menuSceneName);
    }
}
