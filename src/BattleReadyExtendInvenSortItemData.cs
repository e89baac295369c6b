/// <summary>
/// The sort chosen for a list, handed to each sort button to mark itself.
/// </summary>
public class BattleReadyExtendInvenSortItemData
{
    public CharSortType _sortType;
    public bool _sortDescending;

    public BattleReadyExtendInvenSortItemData(CharSortType _sortType, bool _sortDescending)
    {
        this._sortType = _sortType;
        this._sortDescending = _sortDescending;
    }
}
