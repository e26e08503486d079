/*
 * Shows one level per scene load: Awake deactivates every entry of levels, then Start reactivates
 * one and instantiates an environment prefab for it. The choice comes from the inspector fields
 * when testingGame is set, otherwise from the map and level saved through PlayerPrefsManager.
 * Start then sends a level-start analytics event for the saved map.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    int levelToLoad;
    public int mapNumber;
    public GameObject[] environment;
    public GameObject[] levels;
    public bool testingGame = false;
    public int levelNumber;
    private void Awake()
    {
        // Done in Awake so all levels are off before Start turns one back on.
        HideAllLevels();
    }

    void Start()
    {
        if (testingGame)
        {
            // levelNumber counts from 1, so 3 activates levels[2]; map 1 picks the environment
            // with the same index.
            levels[levelNumber - 1].SetActive(true);
            if (mapNumber == 1)
            {
                Instantiate(environment[levelNumber - 1]);
            }
            else if (mapNumber == 2)
            {
                Instantiate(environment[0]);
            }
        }
        else if (PlayerPrefsManager.GetMap() == 1)
        {
            levelToLoad = PlayerPrefsManager.GetCurrentLevelOfStoryOne();
            // Saved levels count from 1, so level 1 maps to levels[0].
            levelToLoad--;
            levels[levelToLoad].SetActive(true);
            Instantiate(environment[levelToLoad]);
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            levelToLoad = PlayerPrefsManager.GetCurrentLevelOfStoryTwo();
            levelToLoad--;
            levels[levelToLoad].SetActive(true);
            // Every map 2 level uses the same environment.
            Instantiate(environment[0]);
        }

        ////////Unity Analytics////////////
        if(PlayerPrefsManager.GetMap() == 1)
        {
            if(UnityAnalyticsScript.instance != null)
            {
                UnityAnalyticsScript.instance.AddUnityEvent("level_start_1", new Dictionary<string, object>
                {
                    { "level_index", PlayerPrefsManager.GetCurrentLevelOfStoryOne().ToString() }
                });
            }
        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            if (UnityAnalyticsScript.instance != null)
            {
                UnityAnalyticsScript.instance.AddUnityEvent("level_start_2", new Dictionary<string, object>
                {
                    { "level_index", PlayerPrefsManager.GetCurrentLevelOfStoryTwo().ToString() }
                });
            }
        }
        ////////Unity Analytics////////////
    }

    private void HideAllLevels()
    {
        foreach (GameObject level in levels)
        {
            level.SetActive(false);
        }

    }
}
