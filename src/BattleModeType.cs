public enum BattleModeType
{
    BATTLE_MODE_NONE = 0,
    BATTLE_MODE_ARENA_TOURNAMENT,
}
