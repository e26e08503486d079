/*
 * Stores the current map id in a static field when disabled, and compares it against the map when
 * re-enabled.
 */
using UnityEngine;

public class LevelReseter : MonoBehaviour
{
    public LevelSelect levelSel;

    public static int mapCheckerStatic;
    private void OnEnable()
    {
        if (PlayerPrefsManager.GetMap() != mapCheckerStatic)
        {
        }
    }
    private void OnDisable()
    {
        mapCheckerStatic = PlayerPrefsManager.GetMap();
    }
}
