/// <summary>
/// Kind of AI opponent: one chosen from the AI list (PvE), or a bot that stands in for a player.
/// </summary>
public enum ArenaAIModeType
{
    AAMT_PVE_AI = 0,
    AAMT_PVP_AI,
}
