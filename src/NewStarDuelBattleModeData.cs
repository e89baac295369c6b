/// <summary>
/// New star duel settings.
/// </summary>
public class NewStarDuelBattleModeData
{
    public int _maxNewStarDuelSword; // new star duel tickets that come back by time
    public int _newStarDuelSwordReduceMin; // minutes for one new star duel ticket to come back
    public int _openNewStarDuelMode; // 1 when the mode is open, 0 shows the dummy texts
    public string _dummyTitleText;
    public string _dummyInfoText;
    public int _newStarDuelPlayLimitCampaignStage; // the campaign stage number that opens the mode
}
