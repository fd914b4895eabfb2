// Stand-in for the analytics service (not rebuilt): it logs each page view and event.
using UnityEngine;

public class GoogleAnalytics
{
    public static GoogleAnalytics Instance = new GoogleAnalytics();

    public void LogPageView(string title) { Debug.Log("Analytics: page " + title); }

    public void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log("Analytics: event " + category + "/" + action + "/" + label + "/" + value);
    }
}
