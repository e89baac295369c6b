/// <summary>
/// The game's events by date, from the event table.
/// </summary>
public static class EventDateManager
{
    private static EventDateBasicList _eventDateBasicList;

    static void LoadXML()
    {
        if (_eventDateBasicList == null)
        {
            _eventDateBasicList = XmlManager.LoadXML("EventDateBasicList", typeof(EventDateBasicList)) as EventDateBasicList;
        }
    }

    /// <summary>
    /// True when an event of this type for this code runs now.
    /// </summary>
    public static bool IsEventCheckByTypeAndCode(int _eventType, uint _code)
    {
        return GetEventCountByEventType(_eventType, (int)_code) > 0;
    }

    /// <summary>
    /// The event of this type for this code (the first of the table's rows), or null.
    /// </summary>
    public static EventDateData GetEventDateData(int _eventType, int _code)
    {
        LoadXML();
        EventDateBasic _basic = _eventDateBasicList._itemList.Find(x => x._eventType == _eventType && x._code == (uint)_code);
        return _basic == null ? null : new EventDateData(_basic);
    }

    /// <summary>
    /// How many events of this type run now, for this code or, with -1, for any code.
    /// </summary>
    public static int GetEventCountByEventType(int _eventType, int _code)
    {
        LoadXML();
        return _eventDateBasicList._itemList.FindAll(x => x._eventType == _eventType && (_code == -1 || x._code == (uint)_code) && new EventDateData(x).IsLiveEvent()).Count;
    }

    /// <summary>
    /// How many reward buff events run now (type 3, the events that the stage clear reports).
    /// </summary>
    public static int GetTotalBuffCount()
    {
        return GetEventCountByEventType(3, -1);
    }

    /// <summary>
    /// The seconds left of the running growth dungeon event (every weekday's stage open), or 0.
    /// </summary>
    public static long GetEventGrowthDungeonLowRemainSec()
    {
        LoadXML();
        EventDateBasic _basic = _eventDateBasicList._itemList.Find(x => x._eventType == (int)EventPeriodType.EVENT_TYPE_GROWTH_DUNGEON_LOW && new EventDateData(x).IsLiveEvent());
        return _basic == null ? 0 : new EventDateData(_basic).GetEventRemainSec();
    }
}
