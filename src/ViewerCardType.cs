/// <summary>
/// One card view kind, fixed at 5; the default 0 matches no member.
/// </summary>
public enum ViewerCardType
{
    CARD_RANDOM_INFO = 5,
}
