using UnityEngine;

/// <summary>
/// The gun in play, which the wind pushes.
/// </summary>
public class SelectedGun : MonoBehaviour
{
    public float wind;

    public void SetWind(float windSpeed)
    {
        wind = windSpeed;
    }
}
