/// <summary>
/// Special events by their event table kind: the limited spin-off chapter's battles.
/// </summary>
public static class SpecialEventType
{
    public const int SET_BIRTH_BATTLE = 6;
}
