/*
 * Holds per-level settings. On Start it hides the player spawn object and hands its time, minimap,
 * bounds and wind settings to GameStateManager. It uses the overload that also takes cut-scene
 * options only when haveCutScene is set.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    [Header("Cut Scene Setting")]
    public bool haveCutScene;
    public bool mustWatch;
    public GameObject storyPath, storyCamera;

    [Header("Time Property")]
    public bool useTime = true;

    public float minutes;

    public float seconds = 59;

    public int cutSceneSkipTime = 4;

    [Header("MiniMap")]
    public bool useMinimap;

    [Header("Level Manager")]
    public LevelProgress levelManager;

    [Header("Player Attributes")]
    public GameObject playerInsPos;

    public Vector2 horizontalLimmit, verticalLimmit;

    public float windSpeed, distance;
    void Start()
    {
        playerInsPos.SetActive(false);
        if (haveCutScene)
        {
            // The cut-scene overload also passes mustWatch and cutSceneSkipTime.
            // GetComponent<LevelManager>() here is this component itself.
            GameStateManager.instance.SetCurrentLevelObjective(useTime, seconds, minutes, mustWatch, cutSceneSkipTime,
                useMinimap, GetComponent<LevelManager>(), playerInsPos, horizontalLimmit, verticalLimmit, windSpeed, distance);
        }
        else
        {
            // With no cut scene, the story path and camera are switched off before the objective
            // is registered.
            CutSceneCompleted();
            GameStateManager.instance.SetCurrentLevelObjective(useTime, seconds, minutes,useMinimap, GetComponent<LevelManager>(),playerInsPos, horizontalLimmit, verticalLimmit, windSpeed, distance);
        }
                          
                           
    }

    public void CutSceneCompleted()
    {
        storyPath.SetActive(false);
        storyCamera.SetActive(false);
    }

    public void StartLevel()
    {
        levelManager.StartLevel();
    }
}
