using System.Collections.Generic;

/// <summary>
/// The user's owned equipment that no character wears, as the login and the replies fill it.
/// </summary>
public static class EquipInvenManager
{
    private static List<EquipInvenBasic> _invenList = new List<EquipInvenBasic>();
    private static IssueUpdateStateType _issueUpdateState = IssueUpdateStateType.NONE;

    public static void ReGameInit()
    {
        _invenList.Clear();
        _issueUpdateState = IssueUpdateStateType.NONE;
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
    /// Adds the equipment; a new one (not from the login) marks the inventory.
    /// </summary>
    public static void InsertInven(EquipInvenBasic _basic, bool _isNew)
    {
        _invenList.Add(_basic);
        if (_isNew)
        {
            _issueUpdateState = IssueUpdateStateType.UPDATE;
        }
    }
}
