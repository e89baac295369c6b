/// <summary>
/// Buttons of the message box: MSG_YESNO shows OK and X, the others OK alone.
/// </summary>
public enum MsgBoxType
{
    MSG_BASE = 0,
    MSG_SHADOW_OK,
    MSG_YESNO,
    MSG_QUIT,
    MSG_TIMECLOSE,
}
