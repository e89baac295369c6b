/*
 * Season-wide campaign settings loaded from XML, with initial values for lobby art, banners and
 * result illustrations, plus the chapter list. After loading, SetItemList fills in each chapter's
 * battles, name and count. Season texts are looked up on first request and kept. The star helpers
 * map a clear result to its illustration or character image path.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class CampaignModeChapterBasicList
{
	public int _openCampaignSeason;

	public int _seasonLocalTextCode;

	public int _seasonTitleLocalTextCode;

	public string _lobbyMapPath = "CampaignGUI1*bg_territory3";

	public string _campaignCharName = "CampaignChar";

	public int _checkSeasonType;

	public int _campaignStageLimit = 300;

	public string _campaignSmallEnterPath = string.Empty;

	public string _campaignBigEnterBannerPath = "LobbyGUI3*battle_banner3";

	public int _seasonEnterEffectCode;

	public string _mainQuestBackgroundPath;

	public string _mainQuestSeasonChangeIconPath;

	/// <summary>
	/// CampaignModeData subtracts this from mission codes, both to decide which season a mission
	/// belongs to and to get the code within that season.
	/// </summary>
	public int _mainQuestIndexOffset;

	public int _seasonPrologueStoryCode;

	public string _battleResultWinStar1Illust = "result_illust_char_elin1";

	public string _battleResultWinStar2Illust = "result_illust_char_elin2";

	public string _battleResultWinStar3Illust = "result_illust_char_elin3";

	public string _battleResultLoseIllust = "result_illust_char_elin_lose";

	public string _battleResultWinStar1CharPath = "ResultGUI1*Resultchar4";

	public string _battleResultWinStar2CharPath = "ResultGUI1*Resultchar3";

	public string _battleResultWinStar3CharPath = "ResultGUI1*Resultchar1";

	public string _battleResultLoseCharPath = "ResultGUI1*Resultchar2";

	[XmlElement(Type = typeof(CampaignModeChapterBasic))]
	public List<CampaignModeChapterBasic> _itemList;

	/// <summary>
	/// Caches filled by the text getters. Empty counts as not yet loaded, so an empty local text is
	/// looked up again on every call.
	/// </summary>
	public string _seasonLocalText = string.Empty;

	public string _seasonTitleLocalText = string.Empty;

	public void SetItemList(int _season)
	{
		// Chapters are processed in list order. Each one reads the season's battle list, which the
		// season loader reads before this list.
		for (int i = 0; i < _itemList.Count; i++)
		{
			_itemList[i].SetBattleList(_season);
			_itemList[i].SetName();
			_itemList[i].SetCount();
		}
	}

	public string GetSeasonText()
	{
		if (string.IsNullOrEmpty(_seasonLocalText))
		{
			_seasonLocalText = LocalTextData.GetLocalText(_seasonLocalTextCode);
		}
		return _seasonLocalText;
	}

	public string GetSeasonTitleText()
	{
		if (string.IsNullOrEmpty(_seasonTitleLocalText))
		{
			_seasonTitleLocalText = LocalTextData.GetLocalText(_seasonTitleLocalTextCode);
		}
		return _seasonTitleLocalText;
	}

	public string GetBattleResultIllustByStar(int _star)
	{
		// STAR1 to STAR3 pick the win art for that star count, STAR_NONE picks the lose art, and
		// any other value gives an empty string.
		switch ((StageClearStarValue)_star)
		{
		case StageClearStarValue.SCSV_STAR1:
			return _battleResultWinStar1Illust;
		case StageClearStarValue.SCSV_STAR2:
			return _battleResultWinStar2Illust;
		case StageClearStarValue.SCSV_STAR3:
			return _battleResultWinStar3Illust;
		case StageClearStarValue.SCSV_STAR_NONE:
			return _battleResultLoseIllust;
		default:
			return string.Empty;
		}
	}

	public string GetBattleResultCharPathByStar(int _star)
	{
		switch ((StageClearStarValue)_star)
		{
		case StageClearStarValue.SCSV_STAR1:
			return _battleResultWinStar1CharPath;
		case StageClearStarValue.SCSV_STAR2:
			return _battleResultWinStar2CharPath;
		case StageClearStarValue.SCSV_STAR3:
			return _battleResultWinStar3CharPath;
		case StageClearStarValue.SCSV_STAR_NONE:
			return _battleResultLoseCharPath;
		default:
			return string.Empty;
		}
	}
}
