/// <summary>
/// The shop that a purchase is made in.
/// </summary>
public enum ShopType
{
    ST_SCOUT,
}
