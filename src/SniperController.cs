using UnityEngine;

/// <summary>
/// The spawned player's scope limits and the level's wind and distance.
/// </summary>
public class SniperController : MonoBehaviour
{
    public Vector2 horizontalLimmits, seeLimmits;
    public float windSpeed, distance;

    public void SetHorizontalLimmits(float first, float second)
    {
        horizontalLimmits = new Vector2(first, second);
    }

    public void SetSeeLimmits(float first, float second)
    {
        seeLimmits = new Vector2(first, second);
    }

    public void SetWindSpeed(float wind)
    {
        windSpeed = wind;
    }

    public void SetDistance(float targetDistance)
    {
        distance = targetDistance;
    }
}
