/// <summary>
/// How a replay steps through its picks: by itself, or one turn a tap.
/// </summary>
public enum ArenaBattleHistoryControllType
{
    ABHCT_AUTO = 0,
    ABHCT_MANUAL,
}
