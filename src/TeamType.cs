/// <summary>
/// The two sides of a battle.
/// </summary>
public enum TeamType
{
    TEAM_BLUE = 0,
    TEAM_RED,
}
