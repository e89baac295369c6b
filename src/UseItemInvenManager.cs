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
}
