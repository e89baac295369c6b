/// <summary>
/// Which button the back button presses on the message box; MCT_NONE leaves the box open.
/// </summary>
public enum MsgCommandType
{
    MCT_NONE = 0,
    MCT_OK,
    MCT_X,
}
