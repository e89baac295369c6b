/// <summary>
/// Unique index of an icon on an AI list row: the leader character or the reward currency.
/// </summary>
public enum ArenaAiGridIconType
{
    AAGT_CHAR_ICON = 0,
    AAGT_CURRENCY_ICON = 1,
}
