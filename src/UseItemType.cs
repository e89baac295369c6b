/// <summary>
/// Kinds of items in use (boosts).
/// </summary>
public enum UseItemType
{
    NONE = 0,
    BONUS_BOOST_EXP = 1,
}
