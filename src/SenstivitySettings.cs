using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scope's sensitivity slider on the pause screen.
/// </summary>
public class SenstivitySettings : MonoBehaviour
{
    public Slider slider;

    public void Init()
    {
        slider.value = PlayerPrefsManager.GetSensitivity();
    }

    /// <summary>
    /// The slider's change event: the new value is saved.
    /// </summary>
    public void OnValueChanged(float value)
    {
        slider.value = value;
        PlayerPrefsManager.SetSensitivity(value);
    }
}
