// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4): an event is logged as one line, and nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) =>
        Debug.Log($"Analytics event: {eventCategory} / {eventAction} / {eventLabel} / {value}");
}
