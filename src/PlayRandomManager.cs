/// <summary>
/// The battle's random numbers, drawn from the seed that the server hands out at the start.
/// </summary>
public static class PlayRandomManager
{
    static WellRandom _random = new WellRandom();

    public static void CreateRandom(int _seed)
    {
        _random = new WellRandom(_seed);
    }

    public static int GetRandom(int _min, int _max)
    {
        return _random.GetRandom(_min, _max);
    }
}
