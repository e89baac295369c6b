/// <summary>
/// A day's attendance reward (AttendanceRewardBasicList.xml): the day (1 to 28, seven a week), the
/// goods, their name and the big icon that the week's tab shows for its last day.
/// </summary>
public class AttendanceRewardBasic
{
    public int _day;
    public int _type;
    public int _code;
    public int _count;
    public string _name;
    public string _bigIcon;

    public int GetWeek()
    {
        return AttendanceRewardData.GetWeekByDay(_day);
    }
}
