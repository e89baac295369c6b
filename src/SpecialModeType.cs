/// <summary>
/// The special modes' dungeons.
/// </summary>
public enum SpecialModeType
{
    NONE = 0,
    SMT_RUNE,
    SMT_EVENT,
    SMT_GROWTH,
}
