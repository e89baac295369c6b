/// <summary>
/// The week of the weekly boosts, as the server's replies give it.
/// </summary>
public static class WeekBoostData
{
    public static int CrrentWeek = 0;
}
