/*
 * Fills the mission briefing for a level index from the GameData arrays of the currently selected
 * map, and types the objective text out through TextTyper.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelObjective : MonoBehaviour {


    public Text missionCounterText;
    public TextTyper objectiveText;
    public Text expText,levelCashText,energyCost;
    public GameData gameData;

    int counter;
    public void SetObjectiveIndex(int index)
    {
        counter = index;
        // The index is zero-based while the label is one-based: index 0 shows Mission No. 1. Map
        // values other than 1 or 2 update only this label.
        missionCounterText.text = "Mission No. " + (index + 1);

        if (PlayerPrefsManager.GetMap() == 1)
        {
            objectiveText.StartTexting(gameData.levelObjectives_StoryOne[index], 0.1f);
            expText.text = "Exp +" + gameData.levelExperience_StoryOne[index];
            levelCashText.text = "Reward " + gameData.levelCash_StoryOne[index];
            energyCost.text = "" + gameData.energyCostOfLevel_StoryOne[index];

        }
        else if (PlayerPrefsManager.GetMap() == 2)
        {
            objectiveText.StartTexting(gameData.levelObjectives_StoryTwo[index], 0.1f);
            expText.text = "Exp +" + gameData.levelExperience_StoryTwo[index];
            levelCashText.text = "Reward " + gameData.levelCash_StoryTwo[index];
            energyCost.text = "" + gameData.energyCostOfLevel_StoryTwo[index];
        }
    }
    public void StopTexting()
    {
        objectiveText.Stop();
    }
}
