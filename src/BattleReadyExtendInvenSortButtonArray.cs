/// <summary>
/// The sort window's buttons, in the order of its button list.
/// </summary>
public enum BattleReadyExtendInvenSortButtonArray
{
    Star = 0,
    Level,
    Cost,
    Must,
}
