/// <summary>
/// Kinds of goods that the server names by number. 0 names none, so an unset type counts nothing.
/// </summary>
public enum ElementType
{
    ET_GOLD = 1,
    ET_JEWELRY,
    ET_ESCORTSTONE,
    ET_MEDAL,
    ET_HONORPOINT,
    ET_CHAR,
    ET_EQUIP,
    ET_RESOURCES,
}
