/// <summary>
/// Stand-in for the install-tracking service: events go to the log instead of the tracker.
/// </summary>
public static class AppsflyerTrackingManager
{
    public static void OnTrackEvent(string _eventName)
    {
        GameUtil.Log("TrackEvent : " + _eventName);
    }
    public static void OnTrackEvent(TrackingEventType _type, float _value1, float _value2)
    {
        GameUtil.Log("TrackEvent : " + _type + " " + _value1 + " " + _value2);
    }
}
