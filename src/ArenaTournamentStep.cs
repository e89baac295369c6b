/// <summary>
/// Steps of a tournament season, in order. Each of the seven rounds takes two steps, its matches
/// (step 2 + 2 x the wins that lead to it) and then its result, after the wait before the first
/// round; the files name some steps under more than one name.
/// </summary>
public enum ArenaTournamentStep
{
    NONE = 0,                       // the entry week: no bracket yet
    ATS_INIT_FRESH = 1,             // the brackets are drawn, the first round waits
    ATS_ROUND_WAIT = ATS_INIT_FRESH,
    ATS_ROUND1_COUNT_4 = 2,         // the groups' first matches, four a group
    ATS_16SYNC_INIT = 7,            // the groups' last result: sixteen players go up
    ATS_ROUND1_COUNT_16 = ATS_16SYNC_INIT,
    ATS_16SYNC_COMPLETE = 8,        // the round of sixteen's first matches; cheering closes
    ATS_ROUND1_COUNT_8 = ATS_16SYNC_COMPLETE,
    ATS_INVALID_8 = ATS_16SYNC_COMPLETE,
    ATS_32SYNC_COMPLETE = 13,       // the round of sixteen's last result: the two finalists
    ATS_INVALID_8_RESULT = ATS_32SYNC_COMPLETE,
    ATS_SEASON_ENTRY_CLOSED = 16,   // the final's result is out: the season is over
}
