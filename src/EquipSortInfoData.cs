/// <summary>
/// How an equipment list sorts: the sort kind and its direction.
/// </summary>
public class EquipSortInfoData
{
    public int _sortType;
    public bool _isDescending;

    public EquipSortInfoData(int _sortType, bool _isDescending)
    {
        this._sortType = _sortType;
        this._isDescending = _isDescending;
    }
}
