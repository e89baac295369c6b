/// <summary>
/// Where the match detail window is opened from.
/// </summary>
public enum ArenaTournamentMatchDetailInfoWindowState
{
    ATMDIWS_LOBBY = 0,
}
