/// <summary>
/// The user's attendance from the login reply: the days attended so far (today's included), whether
/// today's reward is due, and the event that the attendance list plays as it opens.
/// </summary>
public class AttendanceSetData
{
    private int _attendanceCount = 0;
    private bool _isRewardDue = false;
    private int _attendanceEvent = (int)AttendanceEvent.AE_NONE;

    /// <summary>
    /// Reads the reply's "attendance" ({"count", "reward"}); without it nothing is due.
    /// </summary>
    public void SetAttendanceData(JSONObject _json)
    {
        JSONObject _attendance = _json.GetField("attendance");
        _attendanceCount = _attendance == null ? 0 : int.Parse(WebRequestBasic.GetJsonToString(_attendance, "count"));
        _isRewardDue = _attendance != null && WebRequestBasic.GetJsonToString(_attendance, "reward") == "1";
    }

    public int GetAttendanceCount()
    {
        return _attendanceCount;
    }

    public bool IsRewardDue()
    {
        return _isRewardDue;
    }

    /// <summary>
    /// Today's reward has been shown and taken.
    /// </summary>
    public void SetRewardTaken()
    {
        _isRewardDue = false;
    }

    public void SetAttenDanceEvent(int _event)
    {
        _attendanceEvent = _event;
    }

    public AttendanceEvent GetAttenDanceEvent()
    {
        return (AttendanceEvent)_attendanceEvent;
    }
}
