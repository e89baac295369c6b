/// <summary>
/// How a character list sorts: the sort kind, its direction, and the kind and direction that break
/// ties.
/// </summary>
public class SortInfoData
{
    public int _sortType;
    public bool _isDescending;
    public bool _isSubDescending;
    public int _subSortType;

    public SortInfoData(int _sortType, bool _isDescending, bool _isSubDescending, int _subSortType)
    {
        this._sortType = _sortType;
        this._isDescending = _isDescending;
        this._isSubDescending = _isSubDescending;
        this._subSortType = _subSortType;
    }
}
