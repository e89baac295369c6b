/// <summary>
/// Where a tournament reward comes from: advancing, cheering at all, or cheering the winner.
/// </summary>
public enum ArenaTournamentRewardDataType
{
    ATRDT_ADVANCE = 0,
    ATRDT_CHEER_COMPLETE,
    ATRDT_CHEER_HIT,
}
