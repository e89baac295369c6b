using System.Collections.Generic;

/// <summary>
/// The user's items in use (boosts): how many of a kind run. The screens that use an item are not
/// in the build, so the list starts empty each session.
/// </summary>
public static class UseItemInvenManager
{
    static List<int> _buffTypeList = new List<int>();

    public static int GetBuffCount(int _type)
    {
        return _buffTypeList.FindAll(x => x == _type).Count;
    }

    static List<UseItemInvenBasic> _buffList = new List<UseItemInvenBasic>();

    /// <summary>
    /// An item put to use: its boost runs for the session.
    /// </summary>
    public static void AddBuff(UseItemInvenBasic _basic)
    {
        _buffList.Add(_basic);
        _buffTypeList.Add(_basic._useItemType);
    }

    public static List<UseItemInvenBasic> GetBuffList(int _type)
    {
        return _buffList.FindAll(x => x._useItemType == _type);
    }
}
