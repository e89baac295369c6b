/// <summary>
/// What the server says of today: whether the arena is open (1) or closed (0).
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
}
