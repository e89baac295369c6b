/// <summary>
/// Background that the main info bar and the lobby background show for a window.
/// </summary>
public enum BackgroundType
{
    BG_LOBBY = 0,
}
