/// <summary>
/// Stand-in for the install-tracking service: events go to the log instead of the tracker.
/// </summary>
public static class AppsflyerTrackingManager
{
    public static void OnTrackEvent(string _eventName)
    {
        GameUtil.Log("TrackEvent : " + _eventName);
    }
}
