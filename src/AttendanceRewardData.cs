/*
 * Loads the attendance reward table from XML on first use and answers lookups over it: the reward
 * of a day, the rewards of a week, and the week's last reward in table order. That last reward's
 * big icon and name stand for the whole week, and an empty week gives empty strings.
 */
using System.Collections.Generic;

/// <summary>
/// The attendance reward table, by day and by week.
/// </summary>
public static class AttendanceRewardData
{
    public const int WEEK_DAYS = 7;

    private static AttendanceRewardBasicList _attendanceRewardBasicList;

    private static List<AttendanceRewardBasic> GetList()
    {
        // The table is loaded on the first call only and kept for all later lookups.
        if (_attendanceRewardBasicList == null)
        {
            _attendanceRewardBasicList = XmlManager.LoadXML("AttendanceRewardBasicList", typeof(AttendanceRewardBasicList)) as AttendanceRewardBasicList;
        }
        return _attendanceRewardBasicList._itemList;
    }

    /// <summary>
    /// The week (from 0) of an attendance day (from 1).
    /// </summary>
    public static int GetWeekByDay(int _day)
    {
        // Days 1 to 7 give week 0 and day 8 gives week 1. Day 0 also gives 0, because integer
        // division truncates -1/7 toward zero.
        return (_day - 1) / WEEK_DAYS;
    }

    public static List<AttendanceRewardBasic> GetWeekRewardList(int _week)
    {
        return GetList().FindAll(x => x.GetWeek() == _week);
    }

    public static AttendanceRewardBasic GetRewardByDay(int _day)
    {
        return GetList().Find(x => x._day == _day);
    }

    private static AttendanceRewardBasic GetWeekLastReward(int _week)
    {
        List<AttendanceRewardBasic> _list = GetWeekRewardList(_week);
        return _list.Count == 0 ? null : _list[_list.Count - 1];
    }

    public static string GetAttendanceRewardBigIcon(int _week)
    {
        AttendanceRewardBasic _basic = GetWeekLastReward(_week);
        return _basic == null ? string.Empty : _basic._bigIcon;
    }

    public static string GetWeekLastRewardName(int _week)
    {
        AttendanceRewardBasic _basic = GetWeekLastReward(_week);
        return _basic == null ? string.Empty : _basic._name;
    }
}
