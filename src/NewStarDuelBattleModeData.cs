/// <summary>
/// New star duel settings.
/// </summary>
public class NewStarDuelBattleModeData
{
    public int _maxNewStarDuelSword; // new star duel tickets that come back by time
    public int _newStarDuelSwordReduceMin; // minutes for one new star duel ticket to come back
}
