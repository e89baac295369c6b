using System.Collections.Generic;

/// <summary>
/// The user's owned items (growth resources and the like), as the login and the replies fill them.
/// </summary>
public static class ItemInvenManager
{
    private static List<ItemInvenBasic> _invenList = new List<ItemInvenBasic>();

    public static void ReGameInit()
    {
        _invenList.Clear();
    }

    public static void InsertInven(ItemInvenBasic _basic)
    {
        _invenList.Add(_basic);
    }

    public static ItemInvenBasic GetItemInvenByIndex(uint _invenIndex)
    {
        return _invenList.Find(x => x._invenIndex == _invenIndex);
    }

    public static int GetItemInvenCountByCode(int _category, int _code)
    {
        int _count = 0;
        foreach (ItemInvenBasic _basic in _invenList)
        {
            if (_basic._category == _category && _basic._code == _code)
            {
                _count += _basic._count;
            }
        }
        return _count;
    }

    /// <summary>
    /// Adds the count (negative to take) to the item of this code; an item used up leaves the
    /// inventory, and one not owned yet joins it.
    /// </summary>
    public static void AddInvenByClient(int _code, int _category, int _count)
    {
        ItemInvenBasic _basic = _invenList.Find(x => x._category == _category && x._code == _code);
        if (_basic == null)
        {
            if (_count > 0)
            {
                _invenList.Add(new ItemInvenBasic(0u, _category, _code, _count));
            }
            return;
        }
        _basic._count += _count;
        if (_basic._count <= 0)
        {
            _invenList.Remove(_basic);
        }
    }

    /// <summary>
    /// Sets the stack's count after a reply; a stack used up leaves the inventory.
    /// </summary>
    public static void SetItemCount(uint _invenIndex, int _count)
    {
        ItemInvenBasic _basic = GetItemInvenByIndex(_invenIndex);
        if (_basic == null)
            return;
        _basic._count = _count;
        if (_count <= 0)
            _invenList.Remove(_basic);
    }
}
