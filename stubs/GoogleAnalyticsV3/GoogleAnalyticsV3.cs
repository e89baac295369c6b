// Stand-in for the Google Analytics plug-in: lives across scenes, sends nothing, and writes each
// session change and event to the log.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void StartSession()
    {
        Debug.Log("GoogleAnalyticsV3 StartSession");
    }

    public void StopSession()
    {
        Debug.Log("GoogleAnalyticsV3 StopSession");
    }

    public void SetUserIDOverride(string _userId)
    {
        Debug.Log("GoogleAnalyticsV3 UserID " + _userId);
    }

    public void LogEvent(string _category, string _action, string _label, long _value)
    {
        Debug.Log("GoogleAnalyticsV3 Event " + _category + " / " + _action + " / " + _label + " / " + _value);
    }
}
