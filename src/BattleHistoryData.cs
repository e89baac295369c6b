/// <summary>
/// Texts of the battle records.
/// </summary>
public static class BattleHistoryData
{
    /// <summary>
    /// A record's title: its list tab (0 the user's attacks, 1 the defences) and the winner,
    /// e.g. "Attack: Alice won".
    /// </summary>
    public static string GetTitleText(ArenaBattleHistoryBasic _basic, int _tabType)
    {
        string _winner = _basic.WinTeam == TeamType.TEAM_BLUE ? _basic.BlueID : _basic.RedID;
        return LocalTextData.GetLocalText(_tabType == 0 ? 2322 : 2323).Replace("@", _winner);
    }
}
