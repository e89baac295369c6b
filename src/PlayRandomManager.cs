/// <summary>
/// The battle's random numbers, drawn from the seed that the server hands out at the start (the
/// battle, not in this build, draws them).
/// </summary>
public static class PlayRandomManager
{
    static WellRandom _random = new WellRandom();

    public static void CreateRandom(int _seed)
    {
        _random = new WellRandom(_seed);
    }
}
