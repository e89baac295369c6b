using System.Collections.Generic;

/// <summary>
/// The user's items in use (boosts): how many of a kind run. The screens that use an item are not
/// in the build, so the list starts empty each session.
/// </summary>
public static class UseItemInvenManager
{
    static List<UseItemInvenBasic> _buffList = new List<UseItemInvenBasic>();

    public static int GetBuffCount(int _type)
    {
        return GetBuffList(_type).Count;
    }

    /// <summary>
    /// An item put to use: its boost runs for the session.
    /// </summary>
    public static void AddBuff(UseItemInvenBasic _basic)
    {
        _buffList.Add(_basic);
    }

    public static List<UseItemInvenBasic> GetBuffList(int _type)
    {
        return _buffList.FindAll(x => x._useItemType == _type);
    }
}
