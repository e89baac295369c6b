/// <summary>
/// Where a battle's bonus character experience came from.
/// </summary>
public enum BonusExpType
{
    STAREXP = 0,
    SPLITEXP,
    BOOSTEXP,
    WEEKBOOSTEXP,
}
