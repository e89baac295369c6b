/// <summary>
/// Holds one arena AI opponent definition: SetName fills the localized stage name, and
/// GetCreateSeed gives the deck seed. The seed is the code plus the player's arena rating, and for
/// PvE AI it also adds total wins and losses, e.g. 101 + 1500 + 7 + 3 = 1611.
/// </summary>
public class ArenaBattleAIBasic
{
    public int _code;
    public int _stageNameCode;

    public int _battleDeckGenCharXmlIndex;
    public int _genValue;

    public int _stageOpenRating;
    
    public int _aiStageRating;
	
	public int _aiHiddenPlayer;
	
	public string _stageName;
	
    public ArenaBattleAIBasic()
    {
    }

    public void SetName()
    {
    	_stageName = LocalTextData.GetLocalText(_stageNameCode);
    }
	
	public int GetCreateSeed(ArenaAIModeType _type)
	{
		int seed = (_code + ArenaManager.GetArenaRating());
		
		if(_type == ArenaAIModeType.AAMT_PVE_AI)
		{
			seed += ArenaManager.GetTotalWinCount() + ArenaManager.GetTotalLoseCount();
		}
		return seed;
	}
}
