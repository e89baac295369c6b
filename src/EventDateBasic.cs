/// <summary>
/// An event of the event table: its type, the code it applies to, and when it runs.
/// </summary>
public class EventDateBasic
{
    public int _eventType;
    public uint _code;
    public string _startDate;
    public string _endDate;
}
