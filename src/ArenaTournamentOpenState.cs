/// <summary>
/// The tournament's week: a free week, the entry week, or the week the tournament is played.
/// </summary>
public enum ArenaTournamentOpenState
{
    ATOS_FREE_WEEK = 0,
    ATOS_ENTRY_WEEK,
    ATOS_OPEN_WEEK,
}
