/// <summary>
/// Round of the tournament bracket.
/// </summary>
public enum ArenaTournamentMatchRoundType
{
    ATMRT_ROUND_GROUP = 0,
    ATMRT_ROUND_16,
    ATMRT_ROUND_FINAL,
    ATMRT_NONE,
    ATMRT_MATCH,
}
