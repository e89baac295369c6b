/// <summary>
/// Duel mode settings.
/// </summary>
public class DuelBattleModeData
{
    public int _maxDuelSword; // duel tickets that come back by time
    public int _duelSwordReduceMin; // minutes for one duel ticket to come back
}
