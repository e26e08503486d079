/*
 * Keeps one analytics object across scene loads and forwards named events with their data to Unity
 * Analytics.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// One persistent analytics service, reached through instance like AdsManager.
/// </summary>
public class UnityAnalyticsScript : MonoBehaviour
{
    public static UnityAnalyticsScript instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A later copy, as from a reloaded scene, removes its own object.
            Destroy(gameObject);
        }
    }

    public void AddUnityEvent(string eventName, Dictionary<string, object> data)
    {
        Analytics.CustomEvent(eventName, data);
    }
}
