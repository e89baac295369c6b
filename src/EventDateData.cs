using System;
using System.Globalization;

/// <summary>
/// One running or coming event of the event table, with its period's checks.
/// </summary>
public class EventDateData
{
    private EventDateBasic _basic;

    public EventDateData(EventDateBasic _basic)
    {
        this._basic = _basic;
    }

    DateTime GetStartDate()
    {
        return DateTime.Parse(_basic._startDate, CultureInfo.InvariantCulture);
    }

    DateTime GetEndDate()
    {
        return DateTime.Parse(_basic._endDate, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// True from the start date until the end date.
    /// </summary>
    public bool IsLiveEvent()
    {
        DateTime _now = DateTime.Now;
        return GetStartDate() <= _now && _now < GetEndDate();
    }

    /// <summary>
    /// True while the event runs; with _isEndCheck false, true once it has started, ended or not.
    /// </summary>
    public bool CheckEvent(bool _isEndCheck)
    {
        if (_isEndCheck)
        {
            return IsLiveEvent();
        }
        return GetStartDate() <= DateTime.Now;
    }

    /// <summary>
    /// Whole seconds until the end date, 0 once it has passed.
    /// </summary>
    public long GetEventRemainSec()
    {
        return Math.Max(0, (long)(GetEndDate() - DateTime.Now).TotalSeconds);
    }
}
