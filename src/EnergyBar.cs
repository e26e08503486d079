using UnityEngine;

/// <summary>
/// Refills energy below 10 back to 10 ten minutes after it was found short. The fill time is saved, so
/// scene loads keep it.
/// </summary>
public class EnergyBar : MonoBehaviour
{
    public TopBarScript topBar;

    public float refillSeconds = 600;

    void Update()
    {
        if (PlayerPrefsManager.GetEnergy() >= 10)
        {
            return;
        }
        if (Time.realtimeSinceStartup >= FillTime())
        {
            PlayerPrefsManager.SetEnergy(10);
            PlayerPrefsManager.SetEnergyFillTime(0);
            topBar.Initialization();
        }
    }

    float FillTime()
    {
        if (PlayerPrefsManager.GetEnergyFillTime() == 0)
        {
            PlayerPrefsManager.SetEnergyFillTime(Time.realtimeSinceStartup + refillSeconds);
        }
        return PlayerPrefsManager.GetEnergyFillTime();
    }

    /// <summary>
    /// The time left until the energy fills, as mm:ss.
    /// </summary>
    public string TimeRemaining()
    {
        int seconds = Mathf.CeilToInt(FillTime() - Time.realtimeSinceStartup);
        return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }
}
