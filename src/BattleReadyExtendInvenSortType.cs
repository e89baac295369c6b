/// <summary>
/// The list that the ready screen's sort window sorts: the user's characters or the friends.
/// </summary>
public enum BattleReadyExtendInvenSortType
{
    BREIST_CHAR = 0,
    BREIST_FRIEND,
}
