// Analytics service stand-in: no analytics service is reached; it prints and keeps each event name.
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsHandler
{
    private static AnalyticsHandler _instance;

    public static AnalyticsHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AnalyticsHandler();
                Engine.Resetting += () => _instance = null;
            }
            return _instance;
        }
    }

    public List<string> Events { get; } = new List<string>();

    public void LogEvent(string eventName)
    {
        Events.Add(eventName);
        Debug.Log("Analytics stand-in: event " + eventName);
    }
}
