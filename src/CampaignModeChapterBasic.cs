/*
 * Describes one campaign chapter and, once its season data loads, holds the battles whose index
 * lies between its first and last stage. SetBattleList must run before SetCount, which overwrites
 * the stage count with that list's size. CampaignModeChapterBasicList.SetItemList calls them in
 * that order.
 */
using System.Collections.Generic;

public class CampaignModeChapterBasic
{
	public int _index;

	public int _stageCount;

	public int _stageStart;

	public int _stageLast;

	public int _chapterNameCode;

	public int _levelLimitNormal;

	public int _levelLimitHard;

	public string _objectImagePath;

	public string _objectPosition;

	public string _chapterName;

	public List<CampaignModeBattleBasic> _campaignModeBattleList;

	public int _seasonType;

	public void SetBattleList(int _season)
	{
		_seasonType = _season;
		// The range is inclusive: with start 11 and last 20, battles indexed 11 to 20 join, each
		// stamped with this season and chapter.
		_campaignModeBattleList = CampaignModeData.Data(_seasonType).GetCampaignBattleBasicList(_index, _stageStart, _stageLast);
	}

	public void SetName()
	{
		_chapterName = StoryData.GetStroyDataListText(_chapterNameCode);
	}

	public void SetCount()
	{
		_stageCount = _campaignModeBattleList.Count;
	}

	public int GetLevelLimit(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _levelLimitNormal;
		}
		return _levelLimitHard;
	}
}
