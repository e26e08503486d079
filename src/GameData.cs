/*
 * A Unity ScriptableObject asset that stores game tuning tables in the Inspector: objectives,
 * hints, cash, experience and energy costs for two stories, plus character prices and gun prices.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameData", menuName = "GameData/ScriptableObject", order = 1)]
public class GameData : ScriptableObject
{
	
	[Header("LevelData")]
	[Space(2f)]
	public string[] levelObjectives_StoryOne;
	public string[] levelObjectives_StoryTwo;

	public string[] levelHints_StoryOne;
	public string[] levelHints_StoryTwo;

	/// <summary>
	/// Each array is sized separately in the asset, and nothing here keeps the story arrays the
	/// same length.
	/// </summary>
	public int[] levelCash_StoryOne;
	public int[] levelCash_StoryTwo;

	public int[] levelExperience_StoryOne;
	public int[] levelExperience_StoryTwo;

	public int[] energyCostOfLevel_StoryOne;
	public int[] energyCostOfLevel_StoryTwo;

	[Header("CharacterData")]
	[Space(2f)]
	public GameObject player;
	public int[] characterPrices;
	public GameObject camera;

	[Header("GunsData")]
	[Space(2f)]
	public int[] gunPrice;
	
}
