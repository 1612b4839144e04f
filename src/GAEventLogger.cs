using UnityEngine;

/// <summary>
/// Writes design events to the log; no analytics service is attached.
/// </summary>
public class GAEventLogger
{
    public static void LogDesignEvent(string eventName)
    {
        Debug.Log("GA design event: " + eventName);
    }
}
