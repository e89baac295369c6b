/// <summary>
/// Modes that a generated deck is made for.
/// </summary>
public enum FESTIVAL_MODE_TYPE
{
    FMT_NONE = 0,
    FMT_PVP_ARENA,
}
