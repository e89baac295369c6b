/// <summary>
/// Special events by their event table kind (EventDateType's): the limited spin-off chapter's
/// battles.
/// </summary>
public static class SpecialEventType
{
    public const int SET_BIRTH_BATTLE = EventDateType.EDT_CHAPTER_EVENT_OPEN;
}
