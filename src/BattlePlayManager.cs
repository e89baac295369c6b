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
}
