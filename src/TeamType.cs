/// <summary>
/// The two sides of a battle: blue is the side that the user plays, red the opponent.
/// </summary>
public enum TeamType
{
    TEAM_BLUE = 0,
    TEAM_RED = 1,
}
