/// <summary>
/// Order of a character list.
/// </summary>
public enum CharSortType
{
    CIST_STAR = 0,
    CIST_BATTLE_LEVEL,
    CIST_BATTLE_COST,
    CIST_MUST,
}
