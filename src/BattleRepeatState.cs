/// <summary>
/// The state of the repeated battle: none, going on, or stopped, and why.
/// </summary>
public enum BattleRepeatState
{
    NONE = 0,
    BRS_ING,
    BRS_CANCLE_RESERVATION,
    BRS_STOP_CANCLE,
    BRS_STOP_MOVEMENT,
    BRS_STOP_INVEN,
    BRS_STOP_REPEAT_DONE,
    BRS_STOP_LOSE,
    BRS_STOP_DUNGEON_CLOSE,
    BRS_STOP_MAX_LEVEL_ONE,
    BRS_STOP_MAX_LEVEL_ALL,
}
