/// <summary>
/// Where the battle ready screen stands: its main buttons, or one of their sub states.
/// </summary>
public enum BattleReadyState
{
    BRS_MAIN = 0,
    BRS_CHAR_CHANGE,
    BRS_CHAR_CHANGE_DECK_OUT,
    BRS_CHAR_CHANGE_SELECT,
    BRS_CHAR_SEQUENCE,
    BRS_SET_EFFECT,
    BRS_FRIEND_CHANGE,
    BRS_FRIEND_CHANGE_SELECT,
    BRS_SAVE_DECK_SELECT,
    BRS_CUSTOM_BATCH_SELECT,
    BRS_BATTLE_START,
}
