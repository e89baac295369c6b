/*
 * Loads and queries one season's campaign tables, a binary battle list and an XML chapter list,
 * both read on first use by the lazy loader that the queries call. Battles are addressed three
 * ways: by data index, by 1-based position in the whole list, and by 1-based position within a
 * chapter. The methods convert between these. Chapter setup writes season and chapter numbers onto
 * the shared battle objects, and chapter-based lookups read those stamped values.
 */
using System.Collections.Generic;
using UnityEngine;

public class CampaignModeSeasonData
{
	public int _seasonType;

	private CampaignModeChapterBasicList _campaignModeChapterBasicList;

	private CampaignModeBattleBasicList _campaignModeBattleBasicList;

	public CampaignModeSeasonData(int _season)
	{
		_seasonType = _season;
	}

	public void ReGameInit()
	{
		_seasonType = 0;
		_campaignModeChapterBasicList = null;
		_campaignModeBattleBasicList = null;
	}

	private void LoadXML()
	{
		if (_campaignModeBattleBasicList == null)
		{
			// Resource names are 1-based, so season 0 reads the Season1 files. The battle list
			// loads first because the chapter setup below reads it.
			_campaignModeBattleBasicList = BinManager.LoadBIN("CampaignModeBattleBasicListSeason" + (_seasonType + 1), typeof(CampaignModeBattleBasicList), false) as CampaignModeBattleBasicList;
		}
		if (_campaignModeChapterBasicList == null)
		{
			// The list is assigned before SetItemList because chapter setup can re-enter this
			// loader through CampaignModeData.Data. The non-null fields then stop a second load.
			_campaignModeChapterBasicList = XmlManager.LoadXML("CampaignModeChapterBasicListSeason" + (_seasonType + 1), typeof(CampaignModeChapterBasicList)) as CampaignModeChapterBasicList;
			_campaignModeChapterBasicList.SetItemList(_seasonType);
		}
	}

	public CampaignModeBattleBasic GetCampaignBattleBasicByNumber(int _num, bool _isGetLastBasic = false)
	{
		LoadXML();
		// Numbers below 1 count as 1, so 0 returns the first battle, and number n maps to list
		// slot n-1.
		_num = Mathf.Max(1, _num);
		if (_num - 1 < _campaignModeBattleBasicList._itemList.Count)
		{
			return _campaignModeBattleBasicList._itemList[_num - 1];
		}
		// Past the end, the last battle comes back only when the caller asks for it; otherwise the
		// result is null.
		if (_isGetLastBasic)
		{
			return _campaignModeBattleBasicList._itemList[_campaignModeBattleBasicList._itemList.Count - 1];
		}
		return null;
	}

	public List<CampaignModeBattleBasic> GetCampaignBattleBasicList(int _chapterIndex, int _start, int _last)
	{
		LoadXML();
		List<CampaignModeBattleBasic> list = new List<CampaignModeBattleBasic>();
		for (int i = 0; i < _campaignModeBattleBasicList._itemList.Count; i++)
		{
			// The inclusive range applies to the data index, not the list position. The matched
			// objects are shared with the full list, so the season and chapter written here are
			// visible wherever those battles are used.
			if (_campaignModeBattleBasicList._itemList[i]._index >= _start && _campaignModeBattleBasicList._itemList[i]._index <= _last)
			{
				_campaignModeBattleBasicList._itemList[i]._seasonType = _seasonType;
				_campaignModeBattleBasicList._itemList[i]._chapterIndex = _chapterIndex;
				list.Add(_campaignModeBattleBasicList._itemList[i]);
			}
		}
		// No match gives null rather than an empty list.
		if (list.Count > 0)
		{
			return list;
		}
		return null;
	}

	public CampaignModeBattleBasic GetCampaignBattleBasicByIndex(int _index)
	{
		LoadXML();
		for (int i = 0; i < _campaignModeBattleBasicList._itemList.Count; i++)
		{
			if (_campaignModeBattleBasicList._itemList[i]._index != _index)
			{
				continue;
			}
			return _campaignModeBattleBasicList._itemList[i];
		}
		return null;
	}

	public CampaignModeChapterBasic GetChapterBasicbyIndex(int _index)
	{
		LoadXML();
		for (int i = 0; i < _campaignModeChapterBasicList._itemList.Count; i++)
		{
			if (_campaignModeChapterBasicList._itemList[i]._index != _index)
			{
				continue;
			}
			return _campaignModeChapterBasicList._itemList[i];
		}
		return null;
	}

	public CampaignModeChapterBasicList GetCampaignSeasonModeData()
	{
		LoadXML();
		return _campaignModeChapterBasicList;
	}

	public int GetChapterBasicCount()
	{
		LoadXML();
		return _campaignModeChapterBasicList._itemList.Count;
	}

	public int GetStartIndexByChapter(int _chapterIndex)
	{
		LoadXML();
		int _stageTotal = 0;
		int _startIndex = 0;
		// Sums the stage counts of chapters 1 through the given one, keeping the total reached
		// before the last chapter found. With counts 10, 12 and 8, chapter 3 gives 22, the 0-based
		// position of its first stage. A missing chapter is skipped.
		for (int i = 0; i < _chapterIndex; i++)
		{
			CampaignModeChapterBasic chapterBasicbyIndex = GetChapterBasicbyIndex(i + 1);
			if (chapterBasicbyIndex != null)
			{
				_startIndex = 0;
				_startIndex += _stageTotal;
				_stageTotal += chapterBasicbyIndex._stageCount;
			}
		}
		return _startIndex;
	}

	public int GetLastIndexByChapter(int _chapterIndex)
	{
		LoadXML();
		int _stageTotal = 0;
		// Total stages through the given chapter: with the counts above, chapter 3 gives 30, so it
		// covers positions 23 to 30.
		for (int i = 0; i < _chapterIndex; i++)
		{
			CampaignModeChapterBasic chapterBasicbyIndex = GetChapterBasicbyIndex(i + 1);
			if (chapterBasicbyIndex != null)
			{
				_stageTotal += chapterBasicbyIndex._stageCount;
			}
		}
		return _stageTotal;
	}

	public int GetBattleListCount()
	{
		LoadXML();
		return _campaignModeBattleBasicList._itemList.Count;
	}

	public int GetChapterIndexByNumber(int _number)
	{
		LoadXML();
		// Position is 1-based: 0 or less gives -1 and anything past the end gives int.MaxValue. A
		// battle outside every chapter range keeps chapter 0.
		if (_number <= 0)
		{
			return -1;
		}
		if (_number > _campaignModeBattleBasicList._itemList.Count)
		{
			return int.MaxValue;
		}
		CampaignModeBattleBasic campaignModeBattleBasic = _campaignModeBattleBasicList._itemList[_number - 1];
		if (campaignModeBattleBasic != null)
		{
			return campaignModeBattleBasic._chapterIndex;
		}
		return -1;
	}

	public int GetChapterStageNumberByNumber(int _number)
	{
		LoadXML();
		if (_number <= 0)
		{
			return -1;
		}
		if (_number > _campaignModeBattleBasicList._itemList.Count)
		{
			return int.MaxValue;
		}
		CampaignModeBattleBasic campaignModeBattleBasic = _campaignModeBattleBasicList._itemList[_number - 1];
		if (campaignModeBattleBasic == null)
		{
			GameUtil.Log("basic is null");
			return -1;
		}
		return GetChapterStageNumberByBasic(campaignModeBattleBasic);
	}

	public int GetChapterStageNumberByBasic(CampaignModeBattleBasic _basic)
	{
		LoadXML();
		// Finds the chapter named by the battle's stamped chapter index, then returns the battle's
		// 1-based place in that chapter's list. A chapter holding indices 11 to 20 gives 3 for
		// index 13. The result is -1 if nothing matches.
		for (int i = 0; i < _campaignModeChapterBasicList._itemList.Count; i++)
		{
			if (_campaignModeChapterBasicList._itemList[i]._index != _basic._chapterIndex)
			{
				continue;
			}
			List<CampaignModeBattleBasic> campaignModeBattleList = _campaignModeChapterBasicList._itemList[i]._campaignModeBattleList;
			for (int j = 0; j < campaignModeBattleList.Count; j++)
			{
				if (campaignModeBattleList[j]._index != _basic._index)
				{
					continue;
				}
				return j + 1;
			}
		}
		return -1;
	}

	public int GetStageListIndexByBattleBasic(int _battleBasicIndex)
	{
		LoadXML();
		for (int i = 0; i < _campaignModeBattleBasicList._itemList.Count; i++)
		{
			if (_campaignModeBattleBasicList._itemList[i]._index != _battleBasicIndex)
			{
				continue;
			}
			// Returns the 1-based position in the whole list; 0 means no battle has that index.
			return i + 1;
		}
		GameUtil.Log("GetStageListIndexByBattleBasic : Return 0 BattleBasic Index : " + _battleBasicIndex);
		return 0;
	}

	public int GetStageNumberByChapterIndexToStageNumber(int _chapterIndex, int _battleBasicArray)
	{
		LoadXML();
		for (int i = 0; i < _campaignModeChapterBasicList._itemList.Count; i++)
		{
			if (_campaignModeChapterBasicList._itemList[i]._index == _chapterIndex)
			{
				// Chapter start plus offset: start 11 and stage 3 give 13. A missing chapter gives
				// 0.
				return _campaignModeChapterBasicList._itemList[i]._stageStart + (_battleBasicArray - 1);
			}
		}
		return 0;
	}

	public CampaignModeBattleBasic SelectBattleAbleStage(CampaignModeChapterBasic _chapterBasic, StageLevelValue _selectLevel)
	{
		List<CampaignModeBattleBasic> campaignModeBattleList = _chapterBasic._campaignModeBattleList;
		int index = 0;
		// Global 1-based number of the chapter's first stage, compared with the player's progress
		// number for this season and level.
		int _startNumber = GetStartIndexByChapter(_chapterBasic._index) + 1;
		int stageNumber = UserCampaignManager.GetStageNumber(_chapterBasic._seasonType, (int)_selectLevel);
		// Inside the chapter the index is progress minus start; past the chapter it is the last
		// battle. With start 23, eight battles and progress 25 the index is 2. Progress 40 gives
		// 7, and progress 10 gives -13, which Math.Max turns into 0.
		index = ((_startNumber + (campaignModeBattleList.Count - 1) >= stageNumber) ? (stageNumber - _startNumber) : (campaignModeBattleList.Count - 1));
		if (campaignModeBattleList.Count != 0 && index < campaignModeBattleList.Count)
		{
			return campaignModeBattleList[System.Math.Max(0, index)];
		}
		return null;
	}

	public CampaignModeChapterBasic GetChapterBasicbyFirst()
	{
		LoadXML();
		// Returns the first chapter in list order, or null when there are none.
		if (_campaignModeChapterBasicList._itemList.Count != 0)
		{
			return _campaignModeChapterBasicList._itemList[0];
		}
		return null;
	}

	public string GetLobbyMapPath()
	{
		LoadXML();
		return _campaignModeChapterBasicList._lobbyMapPath;
	}

	public string GetLobbyMasterCharPafabsName()
	{
		LoadXML();
		return _campaignModeChapterBasicList._campaignCharName;
	}

	public int GetCheckSeasonType()
	{
		LoadXML();
		return _campaignModeChapterBasicList._checkSeasonType;
	}

	public int GetStageLimit()
	{
		LoadXML();
		return _campaignModeChapterBasicList._campaignStageLimit;
	}

	public string GetSeasonLocalText()
	{
		LoadXML();
		return _campaignModeChapterBasicList.GetSeasonText();
	}

	public string GetSeasonTitleLocalText()
	{
		LoadXML();
		return _campaignModeChapterBasicList.GetSeasonTitleText();
	}

	public int GetOpenSeason()
	{
		LoadXML();
		return _campaignModeChapterBasicList._openCampaignSeason;
	}

	public string GetBigEnterBannerPath()
	{
		LoadXML();
		return _campaignModeChapterBasicList._campaignBigEnterBannerPath;
	}

	public string GetSmallChangeBannerPath()
	{
		LoadXML();
		return _campaignModeChapterBasicList._campaignSmallEnterPath;
	}

	public int GetSeasonPrologueStroyCode()
	{
		LoadXML();
		return _campaignModeChapterBasicList._seasonPrologueStoryCode;
	}
}
