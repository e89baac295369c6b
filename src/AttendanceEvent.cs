/// <summary>
/// What the attendance list plays as it opens: nothing, today's reward, or the reward already taken.
/// </summary>
public enum AttendanceEvent
{
    AE_NONE = 0,
    AE_REWARD,
    AE_ALREADY,
}
