/// <summary>
/// One stack of the user's item inventory: its inventory index, category, table code and count.
/// </summary>
public class ItemInvenBasic
{
    public enum ItemCategory
    {
        IC_NONE = 0,
        IC_RESOURCE,
    }

    private uint _index;
    private ItemCategory _category;
    private int _code;
    private int _count;

    public ItemInvenBasic(uint _index, ItemCategory _category, int _code, int _count)
    {
        this._index = _index;
        this._category = _category;
        this._code = _code;
        this._count = _count;
    }

    public uint GetIndex()
    {
        return _index;
    }

    public ItemCategory GetCategory()
    {
        return _category;
    }

    public int GetCode()
    {
        return _code;
    }

    public int GetCount()
    {
        return _count;
    }

    public void SetCount(int _count)
    {
        this._count = _count;
    }
}
