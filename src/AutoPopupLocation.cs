/// <summary>
/// Where the festival windows pop up by themselves.
/// </summary>
public enum AutoPopupLocation
{
    APL_NONE = 0,
    APL_LOBBY,
}
