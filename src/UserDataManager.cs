/// <summary>
/// The signed-in user's data for the session: profile and currencies, daily counters, battle
/// settings.
/// </summary>
public static class UserDataManager
{
    private static UserDataBasic _userData = new UserDataBasic();
    private static UserDailyData _dailyData = new UserDailyData();
    private static UserBattleSettingBasic _battleSettingData = new UserBattleSettingBasic();

    public static UserDataBasic UserData
    {
        get { return _userData; }
    }

    public static UserDailyData DailyData
    {
        get { return _dailyData; }
    }

    public static UserBattleSettingBasic BattleSettingData
    {
        get { return _battleSettingData; }
    }

    /// <summary>
    /// Adds goods that the server granted, without waiting for a reload: gold (type 7) and jewelry
    /// (type 8) to the user data, honour points (type 10) likewise; other goods belong to the
    /// inventories and are logged. The index is the inventory index that the server gave them.
    /// </summary>
    public static void AddUserItemByClient(uint _index, int _type, int _code, int _count, bool _isCash)
    {
        switch ((CURRENCY_TYPE)_type)
        {
            case CURRENCY_TYPE.CT_GOLD:
                _userData.AddGoldByClient(_count);
                break;
            case CURRENCY_TYPE.CT_JEWELRY:
                _userData.AddJewelryByClient(_count, _isCash);
                break;
            case CURRENCY_TYPE.CT_HONOR:
                _userData.AddHonorPointByClient(_count);
                break;
            default:
                GameUtil.Log("AddUserItemByClient " + _index + " type " + _type + " code " + _code + " count " + _count);
                break;
        }
    }
}
