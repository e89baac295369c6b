/// <summary>
/// Why a background repeat battle ended; NONE while it runs.
/// </summary>
public enum BackgroundBattleEndType
{
    NONE = 0,
    BBET_NOT_SUPPORT,
    BBET_MODE_CLOSE,
    BBET_ENOUGH_AP,
    BBET_COMPLETE_COUNT,
    BBET_FULL_INVENTORY,
    BBET_USER_CANCLE,
}
