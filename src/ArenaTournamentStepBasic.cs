/// <summary>
/// One step of the tournament season and how many minutes it lasts.
/// </summary>
public class ArenaTournamentStepBasic
{
    public int _step;
    public int _minute;
}
