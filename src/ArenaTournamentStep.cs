/// <summary>
/// Steps of a tournament season, in order.
/// </summary>
public enum ArenaTournamentStep
{
    ATS_NONE = 0,
    ATS_INIT_FRESH,
    ATS_16SYNC_INIT,
    ATS_16SYNC_COMPLETE,
    ATS_32SYNC_INIT,
    ATS_32SYNC_COMPLETE,
    ATS_SEASON_ENTRY_CLOSED,
}
