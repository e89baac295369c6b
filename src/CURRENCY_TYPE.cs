/// <summary>
/// Currencies that an icon shows, numbered as the goods types that the server sends.
/// </summary>
public enum CURRENCY_TYPE
{
    CT_GOLD = 7,
    CT_JEWELRY = 8,
    CT_HONOR = 10,
    CT_ARENA_ENERGY = 11,
}
