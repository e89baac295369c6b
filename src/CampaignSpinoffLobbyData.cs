/// <summary>
/// Carries a chapter and an optional battle as one SendMessage argument; OnSelectChapter reads both
/// through the getters, and a null battle makes the modal choose the stage itself.
/// </summary>
public struct CampaignSpinoffLobbyData
{
	CampaignSpinoffChapterBasic _chapterBasic;
	CampaignSpinoffBattleBasic _battleBasic;
	
	public CampaignSpinoffLobbyData(CampaignSpinoffChapterBasic _chapterBasic, CampaignSpinoffBattleBasic _battleBasic)
	{
		this._chapterBasic = _chapterBasic;
		this._battleBasic = _battleBasic;
	}
	
	public CampaignSpinoffChapterBasic GetCampaignChapterBasic()
	{
		return _chapterBasic;
	}
	
	public CampaignSpinoffBattleBasic GetCampaignBattleBasic()
	{
		return _battleBasic;
	}
	
}
