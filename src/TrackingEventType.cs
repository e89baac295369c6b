/// <summary>
/// The events that the install tracking is told of with a value.
/// </summary>
public enum TrackingEventType
{
    TT_CAMPAIGN_ENTER = 0,
}
