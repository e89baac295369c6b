using System;
using System.Globalization;

/// <summary>
/// The game's events by date, from the event table.
/// </summary>
public static class EventDateManager
{
    private static EventDateBasicList _eventDateBasicList;

    /// <summary>
    /// True when an event of this type for this code runs now.
    /// </summary>
    public static bool IsEventCheckByTypeAndCode(int _eventType, uint _code)
    {
        if (_eventDateBasicList == null)
        {
            _eventDateBasicList = XmlManager.LoadXML("EventDateBasicList", typeof(EventDateBasicList)) as EventDateBasicList;
        }
        DateTime _now = DateTime.Now;
        return _eventDateBasicList._itemList.Exists(x => x._eventType == _eventType && x._code == _code
            && DateTime.Parse(x._startDate, CultureInfo.InvariantCulture) <= _now && _now < DateTime.Parse(x._endDate, CultureInfo.InvariantCulture));
    }
}
