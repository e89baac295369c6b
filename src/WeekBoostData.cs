/// <summary>
/// The week of the weekly boosts, as the server's replies give it.
/// </summary>
public static class WeekBoostData
{
    public static int CrrentWeek = 0;

    public enum BoostType
    {
        NONE = 0,
        EXP = 1,
        GOLD = 2,
    }

    private static WeekBoostDataBasicList _weekBoostDataBasicList;

    public static WeekBoostDataBasicList GetWeekBoostBasicList()
    {
        if (_weekBoostDataBasicList == null)
        {
            _weekBoostDataBasicList = XmlManager.LoadXML("WeekBoostDataBasicList", typeof(WeekBoostDataBasicList)) as WeekBoostDataBasicList;
        }
        return _weekBoostDataBasicList;
    }

    /// <summary>
    /// The boost of this kind that happens today (the device's weekday) in the week, or null.
    /// </summary>
    public static WeekBoostDataBasic GetWeekBoostDataBasicBoostTypeByHappenDay(int _week, int _boostType)
    {
        int _today = GlobalDateManager.GetTodayWeek();
        return GetWeekBoostBasicList()._itemList.Find(x => x._week == _week && x._happenDay == _today && x._boostType == _boostType);
    }
}
