/// <summary>
/// What the server says of today: whether the arena is open (1) or closed (0), and whether the
/// new star duel's week is changing over (0) or running (1).
/// </summary>
public static class GlobalDateManager
{
    private static int _todayArenaState = 0;

    public static void SetTodayArenaState(int _state)
    {
        _todayArenaState = _state;
    }

    public static int GetTodayArenaState()
    {
        return _todayArenaState;
    }

    private static int _newStarDuelWeekState = 1;

    public static void SetNewStarDuelWeekState(int _state)
    {
        _newStarDuelWeekState = _state;
    }

    public static int GetNewStarDuelWeekState()
    {
        return _newStarDuelWeekState;
    }

    /// <summary>
    /// The seconds left of today, by the device's clock.
    /// </summary>
    public static int GetTodayRemainSeconds()
    {
        return (int)(System.DateTime.Today.AddDays(1) - System.DateTime.Now).TotalSeconds;
    }

    /// <summary>
    /// Today's weekday (0 Sunday to 6 Saturday), the growth dungeon's tab of the day.
    /// </summary>
    public static int GetTodayWeek()
    {
        return (int)System.DateTime.Now.DayOfWeek;
    }
}
