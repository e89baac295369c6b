/// <summary>
/// A weekly boost (WeekBoostDataBasicList.xml): the week and weekday it happens on and the kind it
/// boosts (WeekBoostData.BoostType).
/// </summary>
public class WeekBoostDataBasic
{
    public int _week;
    public int _happenDay;
    public int _boostType;
}
