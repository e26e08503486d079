/*
 * Checks PlayerPrefsManager's stored values directly rather than through typed lines: the defaults
 * an emptied store reports, and how cash and a few setters combine.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void NewPlayerStartsOnMapOneLevelOneWithFullEnergyGunZeroAndSound()
    {
        // Emptying the store first means every getter below returns its own default.
        PlayerPrefs.DeleteAll();
        Assert.Equal(1, PlayerPrefsManager.GetMap());
        Assert.Equal(1, PlayerPrefsManager.GetCurrentLevelOfStoryOne());
        Assert.Equal(1, PlayerPrefsManager.GetCurrentLevelOfStoryTwo());
        Assert.Equal(1, PlayerPrefsManager.GetLevelsOfStory_One());
        Assert.Equal(1, PlayerPrefsManager.GetLevelsOfStory_Two());
        Assert.Equal(10, PlayerPrefsManager.GetEnergy());
        Assert.Equal(3, PlayerPrefsManager.GetUnlockGun(0));
        Assert.Equal(0, PlayerPrefsManager.GetUnlockGun(1));
        Assert.Equal(0, PlayerPrefsManager.GetCurrentlySelectedGun());
        Assert.Equal(3, PlayerPrefsManager.GetAmbientSound());
        Assert.Equal(3, PlayerPrefsManager.GetAmbientMusic());
        Assert.Equal(0, PlayerPrefsManager.GetCash() + PlayerPrefsManager.GetAdsPurchased() + PlayerPrefsManager.GetTutorials());
    }

    [Fact]
    public void CashIsAddedAndDeductedAndJoinedNamesShareOneValue()
    {
        // SetCash adds: 50 plus 70 is 120, less 20 is 100, which holds only if cash starts at
        // zero.
        PlayerPrefsManager.SetCash(50);
        PlayerPrefsManager.SetCash(70);
        PlayerPrefsManager.DeductCash(20);
        Assert.Equal(100, PlayerPrefsManager.GetCash());
        // Setter and getter names differ here but read back one stored value.
        PlayerPrefsManager.SetSMap(2);
        Assert.Equal(2, PlayerPrefsManager.GetMap());
        PlayerPrefsManager.SetUnlockAllGun(3);
        Assert.Equal(3, PlayerPrefsManager.GetUnlockAllGuns());
    }
}
