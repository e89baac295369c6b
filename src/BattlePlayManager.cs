/// <summary>
/// The battle being played: its mode.
/// </summary>
public static class BattlePlayManager
{
    private static BattleModeType _battleModeType = BattleModeType.BATTLE_MODE_NONE;

    public static void SetBattleModeType(BattleModeType _modeType)
    {
        _battleModeType = _modeType;
    }

    public static bool IsArenaTournamentMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT;
    }

    private static TerritoryInvenBasic _territoryInvenBasic = null;

    /// <summary>
    /// The territory that the battle is for.
    /// </summary>
    public static void SetTerritoryInvenBasic(TerritoryInvenBasic _basic)
    {
        _territoryInvenBasic = _basic;
    }

    public static TerritoryInvenBasic GetTerritoryInvenBasic()
    {
        return _territoryInvenBasic;
    }
}
