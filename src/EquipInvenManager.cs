using System.Collections.Generic;

/// <summary>
/// The user's owned equipment that no character wears, as the login and the replies fill it.
/// </summary>
public static class EquipInvenManager
{
    private static List<EquipInvenBasic> _invenList = new List<EquipInvenBasic>();

    public static void ReGameInit()
    {
        _invenList.Clear();
    }

    public static List<EquipInvenBasic> GetInvenList()
    {
        return _invenList;
    }

    public static EquipInvenBasic GetEquipInvenByIndex(uint _invenIndex)
    {
        return _invenList.Find(x => x._invenIndex == _invenIndex);
    }

    /// <summary>
    /// Adds the equipment, new (from a reply) or not (from the login).
    /// </summary>
    public static void InsertInven(EquipInvenBasic _basic, bool _isNew)
    {
        _invenList.Add(_basic);
    }
}
