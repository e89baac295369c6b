/// <summary>
/// The repeated battle: whether one is going on, the state that the battle's end checks, and
/// whether the app quits when it stops. Nothing in this build starts one, so the state stays NONE
/// until it does.
/// </summary>
public static class BattleRepeatManager
{
    private static BattleRepeatState _battleRepeatState = BattleRepeatState.NONE;
    private static int _endAppQuit = 0;

    public static void Initialize()
    {
        _battleRepeatState = BattleRepeatState.NONE;
        _endAppQuit = 0;
    }

    public static bool IsBattleRepeat()
    {
        return _battleRepeatState == BattleRepeatState.BRS_ING;
    }

    public static BattleRepeatState GetStateCheckAbleNextBattle()
    {
        return _battleRepeatState;
    }

    /// <summary>
    /// 1 when the app quits as the repeat stops.
    /// </summary>
    public static int GetEndAppQuit()
    {
        return _endAppQuit;
    }
}
