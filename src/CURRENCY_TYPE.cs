/// <summary>
/// Currencies that an icon shows, numbered as the goods types (ElementType) that the server sends.
/// </summary>
public enum CURRENCY_TYPE
{
    CT_GOLD = ElementType.ET_GOLD,
    CT_JEWELRY = ElementType.ET_JEWELRY,
    CT_HONOR = ElementType.ET_HONORPOINT,
    CT_ARENA_ENERGY = ElementType.ET_ARENASWORD,
}
