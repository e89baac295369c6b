/// <summary>
/// Arena match form; mode 1 is one deck against one deck.
/// </summary>
public enum ArenaBattleMode
{
    ABM_MODE1 = 0,
}
