/*
 * Keeps the game's saved state in Unity's PlayerPrefs, with a fixed string key per value and a
 * default passed to each getter for a player who has no saved key yet. Screens in other files
 * share state through these keys: PurchasingPanel writes HaveIAP and EnergyPurchased, EnergyBar
 * reads the energy and writes its fill time, and MainMenu reads Next. The two cash methods change
 * the saved total by an amount, while every other setter overwrites its value. Gun ownership uses
 * one key per gun index.
 */
using UnityEngine;

/// <summary>
/// Saved progress and settings over PlayerPrefs. Flags use 3 for "on/purchased" and 0 for "off". The
/// defaults are those of a new player: map 1, level 1 of each story current and open, full energy, gun 0
/// owned and selected, sound and music on.
/// </summary>
public static class PlayerPrefsManager
{
    public static int GetCash()
    {
        // Cash starts at 0 for a new player.
        return PlayerPrefs.GetInt("Cash", 0);
    }

    /// <summary>
    /// Adds the amount to the saved cash, as the reward messages ("You received coins 50 cash") say.
    /// </summary>
    public static void SetCash(int amount)
    {
        // Worked case: with 120 saved, SetCash(50) stores 170.
        PlayerPrefs.SetInt("Cash", GetCash() + amount);
    }

    public static void DeductCash(int amount)
    {
        // There is no lower bound: 150 minus 200 is stored as -50.
        PlayerPrefs.SetInt("Cash", GetCash() - amount);
    }

    public static string GetPlayerName()
    {
        return PlayerPrefs.GetString("PlayerName", "Sniper");
    }

    public static int GetEnergy()
    {
        // Full energy is 10, the same level that EnergyBar refills to.
        return PlayerPrefs.GetInt("Energy", 10);
    }

    public static void SetEnergy(int energy)
    {
        PlayerPrefs.SetInt("Energy", energy);
    }

    /// <summary>
    /// The time (realtimeSinceStartup) at which short energy fills up again; 0 when none is set.
    /// </summary>
    public static float GetEnergyFillTime()
    {
        // EnergyBar writes this lazily, once energy is under 10, and clears it back to 0 after the
        // refill.
        return PlayerPrefs.GetFloat("EnergyFillTime", 0);
    }

    public static void SetEnergyFillTime(float time)
    {
        PlayerPrefs.SetFloat("EnergyFillTime", time);
    }

    public static int GetEnergyPurchased()
    {
        return PlayerPrefs.GetInt("EnergyPurchased", 0);
    }

    public static void SetEnergyPurchased(int value)
    {
        // PurchasingPanel stores 3 here after an energy purchase succeeds.
        PlayerPrefs.SetInt("EnergyPurchased", value);
    }

    public static int GetAdsPurchased()
    {
        return PlayerPrefs.GetInt("AdsPurchased", 0);
    }

    public static void SetAdsPurchased(int value)
    {
        PlayerPrefs.SetInt("AdsPurchased", value);
    }

    public static int GetHaveIAP()
    {
        return PlayerPrefs.GetInt("HaveIAP", 0);
    }

    public static void SetHaveIAP(int value)
    {
        // PurchasingPanel.Awake rewrites this each time a store object wakes, so the value follows
        // the latest scene's store.
        PlayerPrefs.SetInt("HaveIAP", value);
    }

    public static int GetUnlockAllLevels()
    {
        return PlayerPrefs.GetInt("UnlockAllLevels", 0);
    }

    public static void SetUnlockAllLevels(int value)
    {
        PlayerPrefs.SetInt("UnlockAllLevels", value);
    }

    public static int GetUnlockAllGuns()
    {
        return PlayerPrefs.GetInt("UnlockAllGuns", 0);
    }

    /// <summary>
    /// Writes the "UnlockAllGuns" key, which is the key GetUnlockAllGuns reads.
    /// </summary>
    public static void SetUnlockAllGun(int value)
    {
        PlayerPrefs.SetInt("UnlockAllGuns", value);
    }

    public static int GetUnlockGun(int gunIndex)
    {
        // The key is "UnlockGun" followed by the index, so gun 2 uses "UnlockGun2". Gun 0 defaults
        // to 3 (owned) and every other index defaults to 0.
        return PlayerPrefs.GetInt("UnlockGun" + gunIndex, gunIndex == 0 ? 3 : 0);
    }

    public static void SetUnlockGun(int gunIndex, int value)
    {
        PlayerPrefs.SetInt("UnlockGun" + gunIndex, value);
    }

    public static int GetCurrentlySelectedGun()
    {
        return PlayerPrefs.GetInt("CurrentlySelectedGun", 0);
    }

    public static void SetCurrentlySelectedGun(int gunIndex)
    {
        PlayerPrefs.SetInt("CurrentlySelectedGun", gunIndex);
    }

    public static int GetCurrentlySelectedSkinPref()
    {
        return PlayerPrefs.GetInt("CurrentlySelectedSkin", 0);
    }

    public static int GetMap()
    {
        return PlayerPrefs.GetInt("Map", 1);
    }

    /// <summary>
    /// Writes the same "Map" key that GetMap reads.
    /// </summary>
    public static void SetSMap(int map)
    {
        PlayerPrefs.SetInt("Map", map);
    }

    public static int GetCurrentLevelOfStoryOne()
    {
        // Level numbers are 1-based, so the default of 1 means the first level.
        return PlayerPrefs.GetInt("CurrentLevelOfStoryOne", 1);
    }

    public static void SetCurrentLevelOfStoryOne(int level)
    {
        PlayerPrefs.SetInt("CurrentLevelOfStoryOne", level);
    }

    public static int GetCurrentLevelOfStoryTwo()
    {
        return PlayerPrefs.GetInt("CurrentLevelOfStoryTwo", 1);
    }

    public static void SetCurrentLevelOfStoryTwo(int level)
    {
        PlayerPrefs.SetInt("CurrentLevelOfStoryTwo", level);
    }

    /// <summary>
    /// How many levels of story one are open: 1 opens the first level only.
    /// </summary>
    public static int GetLevelsOfStory_One()
    {
        return PlayerPrefs.GetInt("LevelsOfStory_One", 1);
    }

    public static void SetLevelsOfStory_One(int levels)
    {
        PlayerPrefs.SetInt("LevelsOfStory_One", levels);
    }

    public static int GetLevelsOfStory_Two()
    {
        return PlayerPrefs.GetInt("LevelsOfStory_Two", 1);
    }

    public static void SetLevelsOfStory_Two(int levels)
    {
        PlayerPrefs.SetInt("LevelsOfStory_Two", levels);
    }

    public static int GetAmbientSound()
    {
        // The default of 3 means on, and the same holds for music below.
        return PlayerPrefs.GetInt("AmbientSound", 3);
    }

    public static void SetAmbientSound(int value)
    {
        PlayerPrefs.SetInt("AmbientSound", value);
    }

    public static int GetAmbientMusic()
    {
        return PlayerPrefs.GetInt("AmbientMusic", 3);
    }

    public static void SetAmbientMusic(int value)
    {
        PlayerPrefs.SetInt("AmbientMusic", value);
    }

    public static float GetSensitivity()
    {
        // SenstivitySettings.Init copies this value onto the slider, so a new player's slider
        // starts at 0.
        return PlayerPrefs.GetFloat("Sensitivity", 0);
    }

    public static void SetSensitivity(float value)
    {
        PlayerPrefs.SetFloat("Sensitivity", value);
    }

    public static int GetRateGame()
    {
        return PlayerPrefs.GetInt("RateGame", 0);
    }

    public static int GetTutorials()
    {
        return PlayerPrefs.GetInt("Tutorials", 0);
    }

    public static void SetTutorials(int value)
    {
        PlayerPrefs.SetInt("Tutorials", value);
    }

    /// <summary>
    /// Which Menus panel opens next: 3 the level selection, 0 the main menu.
    /// </summary>
    public static int GetNext()
    {
        return PlayerPrefs.GetInt("Next", 0);
    }

    public static void SetNext(int value)
    {
        // MainMenu.Start reads Next without clearing it. A saved 3 therefore keeps opening the
        // level selection on each Menus load until the value is set back.
        PlayerPrefs.SetInt("Next", value);
    }
}
