/// <summary>
/// Where the battle being played stands: playing, ended, and its result shown to the end.
/// </summary>
public enum BattlePlayStateType
{
    BPST_NONE = 0,
    BPST_BATTLE = 1,
    BPST_BATTLE_END = 2,
    BPST_BATTLE_RESULT_END = 3,
}
