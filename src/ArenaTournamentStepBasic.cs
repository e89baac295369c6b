/// <summary>
/// One step of the tournament season and the minute, counted from the end of the entry week, at
/// which it starts.
/// </summary>
public class ArenaTournamentStepBasic
{
    public int _step;
    public int _minute;
}
