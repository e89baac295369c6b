/// <summary>
/// The user level table. A level the table does not hold logs and reads as 0.
/// </summary>
public static class UserLevelupInfoData
{
    /// <summary>
    /// Loaded once by LoadXML and kept; every lookup below reads from it.
    /// </summary>
    private static UserLevelupInfoBasicList _userLevelupInfoBasicList;

    private static void LoadXML()
    {
        if (_userLevelupInfoBasicList == null)
        {
            _userLevelupInfoBasicList = XmlManager.LoadXML("UserLevelupInfoBasicList", typeof(UserLevelupInfoBasicList)) as UserLevelupInfoBasicList;
        }
    }

    /// <summary>
    /// Each public getter calls this, so every call loads the table if needed and scans it; a
    /// missing level is logged each time it is asked for.
    /// </summary>
    private static UserLevelupInfoBasic GetBasic(short _level)
    {
        LoadXML();
        UserLevelupInfoBasic _basic = _userLevelupInfoBasicList._itemList.Find(r => r._level == _level);
        if (_basic == null)
        {
            GameUtil.Log("UserLevelupInfoData level " + _level + " is not in the table");
        }
        return _basic;
    }

    /// <summary>
    /// The highest level in the table.
    /// </summary>
    public static uint GetUserMaxLevel()
    {
        LoadXML();
        // Starting from 0, an empty table gives 0; e.g. rows at levels 1, 5 and 3 give 5.
        uint _maxLevel = 0;
        foreach (UserLevelupInfoBasic _basic in _userLevelupInfoBasicList._itemList)
        {
            if (_basic._level > _maxLevel)
            {
                _maxLevel = (uint)_basic._level;
            }
        }
        return _maxLevel;
    }

    /// <summary>
    /// The four getters share one rule: a level with no row gives 0, the same value a row that
    /// stores 0 would give.
    /// </summary>
    public static uint GetLevelMaxExp(short _level)
    {
        UserLevelupInfoBasic _basic = GetBasic(_level);
        return _basic != null ? _basic._maxExp : 0U;
    }

    public static int GetLevelMovement(short _level)
    {
        UserLevelupInfoBasic _basic = GetBasic(_level);
        return _basic != null ? _basic._movement : 0;
    }

    public static int GetLevelMaxCost(short _level)
    {
        UserLevelupInfoBasic _basic = GetBasic(_level);
        return _basic != null ? _basic._maxCost : 0;
    }

    public static int GetLevelBonusMovement(short _level)
    {
        UserLevelupInfoBasic _basic = GetBasic(_level);
        return _basic != null ? _basic._bonusMovement : 0;
    }
}
