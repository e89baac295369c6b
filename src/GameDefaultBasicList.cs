/// <summary>
/// Game-wide settings.
/// </summary>
public class GameDefaultBasicList
{
    public int _thanksPointRechargeCount; // thanks points to give, refilled each day
    public int _movementReduceMin; // minutes for one stamina point to come back
    public int _freeScoutCount; // free scouts each day
    public int _nickNameMinimumCount; // shortest nickname, in characters
    public int _nickNameMaximumCount; // longest nickname, in characters
    public int _scoutShopSaleSeconds; // how long a scout shop discount lasts

    public int _battleBalanceVersion; // the battle rules' version; a replay of an older one is refused
}
