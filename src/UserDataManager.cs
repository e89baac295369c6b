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
}
