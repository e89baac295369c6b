/// <summary>
/// Which of the new star duel's weekly ban lists: this week's or next week's.
/// </summary>
public enum NewStarDuelBanListCondition
{
    NSDBLT_CURRENT = 0,
    NSDBLT_NEXT_WEEK = 1,
}
