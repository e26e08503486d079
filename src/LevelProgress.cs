using UnityEngine;

/// <summary>
/// Holds a level's objects (enemies, targets) and sets them going when play starts.
/// </summary>
public class LevelProgress : MonoBehaviour
{
    public GameObject[] levelObjects;

    public void StartLevel()
    {
        foreach (GameObject levelObject in levelObjects)
        {
            levelObject.SetActive(true);
        }
    }
}
