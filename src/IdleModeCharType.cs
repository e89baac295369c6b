/// <summary>
/// Kind of the illustration picked for idle mode, stored by number with it. Its members come with
/// the idle-mode screens.
/// </summary>
public enum IdleModeCharType
{
}
