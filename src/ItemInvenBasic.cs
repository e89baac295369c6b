/// <summary>
/// An owned item: its inventory index, category, code and count.
/// </summary>
public class ItemInvenBasic
{
    /// <summary>
    /// Values 0 to 2 in declared order; GetCategory casts _category straight to this enum, so any
    /// other int comes back as an unnamed value.
    /// </summary>
    public enum ItemCategory
    {
        IC_NONE,
        IC_RESOURCE,
        IC_RANDOM_BOX,
    }

    public uint _invenIndex;
    public int _category;
    public int _code;
    public int _count;

    public ItemInvenBasic(uint _invenIndex, int _category, int _code, int _count)
    {
        this._invenIndex = _invenIndex;
        this._category = _category;
        this._code = _code;
        this._count = _count;
    }

    public ItemCategory GetCategory()
    {
        return (ItemCategory)_category;
    }

    public int GetCode()
    {
        return _code;
    }
}
