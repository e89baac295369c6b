using System.Collections.Generic;

/// <summary>
/// The user's item inventory for the session, as the login reply and the item replies fill it.
/// </summary>
public static class ItemInvenManager
{
    private static List<ItemInvenBasic> _itemInvenList = new List<ItemInvenBasic>();

    public static void ReGameInit()
    {
        _itemInvenList.Clear();
    }

    /// <summary>
    /// Reads the reply's item list: inven_index, category, code and count of each stack.
    /// </summary>
    public static void SetItemInvenList(JSONObject _list)
    {
        _itemInvenList.Clear();
        if (_list == null)
            return;
        foreach (JSONObject _item in _list.list)
        {
            _itemInvenList.Add(new ItemInvenBasic(
                uint.Parse(WebRequestBasic.GetJsonToString(_item, "inven_index")),
                (ItemInvenBasic.ItemCategory)int.Parse(WebRequestBasic.GetJsonToString(_item, "category")),
                int.Parse(WebRequestBasic.GetJsonToString(_item, "code")),
                int.Parse(WebRequestBasic.GetJsonToString(_item, "count"))));
        }
    }

    public static ItemInvenBasic GetItemInvenByIndex(uint _index)
    {
        return _itemInvenList.Find(r => r.GetIndex() == _index);
    }

    /// <summary>
    /// Sets the stack's count after a reply; a stack used up leaves the inventory.
    /// </summary>
    public static void SetItemCount(uint _index, int _count)
    {
        ItemInvenBasic _basic = GetItemInvenByIndex(_index);
        if (_basic == null)
            return;
        _basic.SetCount(_count);
        if (_count <= 0)
            _itemInvenList.Remove(_basic);
    }
}
