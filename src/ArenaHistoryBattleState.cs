/// <summary>
/// The steps of an arena match's replay: set up, the intro, the recorded picks, the battle.
/// </summary>
public enum ArenaHistoryBattleState
{
    AHBS_INIT = 0,
    AHBS_MATCH_EFFECT,
    AHBS_DECK_SETTING,
    AHBS_BATTLE_START,
}
