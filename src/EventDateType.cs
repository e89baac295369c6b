/// <summary>
/// Event kinds of the event table that the spin-off reads by name: a limited chapter's open period.
/// </summary>
public static class EventDateType
{
    public const int EDT_CHAPTER_EVENT_OPEN = 6;
}
