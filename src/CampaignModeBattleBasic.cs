/*
 * Holds one campaign stage's data with paired normal and hard values and picks between them by
 * StageLevelValue: SLV_LEVEL1 selects the normal field and any other level selects the hard one.
 * Season and chapter are not serialized. They are written when the season data groups battles into
 * chapters, and the display name depends on them. The name is built once into a cached builder
 * with a level placeholder, and each call puts the requested level's text into a copy.
 */
using System;
using System.Text;

[Serializable]
public class CampaignModeBattleBasic
{
	public int _index;

	public int _movement;

	public int _hardMovement;

	public int _enemyBattleIndex;

	public int _hardEnemyBattleIndex;

	public int _enemyCode;

	/// <summary>
	/// -1 marks a stage with no boss, and any other value makes IsBossStage true.
	/// </summary>
	public int _bossPosition;

	public int _battleMapIndex;

	public int _battleLevel;

	public int _hardBattleLevel;

	public int _battleValue;

	public int _hardBattleValue;

	public string _battleReadyFocus = string.Empty;

	public int _getStarSurvivalLimit = 3;

	public int _getStarTurnLimit = 20;

	public int _storyDataListCode;

	public int _rewardEXP;

	public int _rewardGold;

	public int _repeatWinCount;

	public int _resultWinRandomBoxCode;

	public int _firstWinRandomBoxCode;

	/// <summary>
	/// GetFirstWinRewardLarge reads this as a flag: nonzero means true.
	/// </summary>
	public int _firstWinRewardLarge;

	/// <summary>
	/// GetChancePath returns the value "none" as an empty string.
	/// </summary>
	public string _stageChancePath;

	public int _resultDefeatRandomBoxCode;

	public int _rewardCharExp;

	public int _hardRewardExp;

	public int _hardRewardGold;

	public int _hardRepeatWinCount;

	public int _hardResultWinRandomBoxCode;

	public int _hardFirstWinRandomBoxCode;

	public int _hardFirstWinRewardLarge;

	public string _hardStageChancePath;

	public int _hardResultDefeatRandomBoxCode;

	public int _hardRewardCharExp;

	public float _campaignLosePersent;

	public int _scriptStartStep;

	public int _scriptEndStep;

	public int _winScriptStartStep;

	public int _winScriptEndStep;

	public int _loseScriptStartStep;

	public int _loseScriptEndStep;

	public int _battleReadyTip;

	public int _charSelectLimit;

	public int _tutorialIndex;

	/// <summary>
	/// Written by CampaignModeSeasonData.GetCampaignBattleBasicList, not by loading.
	/// GetBattleStageName reads it to find the season and chapter.
	/// </summary>
	[NonSerialized]
	public int _seasonType;

	[NonSerialized]
	public int _chapterIndex;

	/// <summary>
	/// Caches the level-independent name template. It is built on the first GetBattleStageName call
	/// and never rebuilt, so later changes to season, chapter or texts do not reach it.
	/// </summary>
	[NonSerialized]
	private StringBuilder _sb;

	public bool IsBossStage()
	{
		if (_bossPosition == -1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Each paired getter below follows this rule: SLV_LEVEL1 returns the normal field and any
	/// other level returns the hard field.
	/// </summary>
	public int GetRepeatWinCount(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _repeatWinCount;
		}
		return _hardRepeatWinCount;
	}

	public int GetBattleIndex(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _enemyBattleIndex;
		}
		return _hardEnemyBattleIndex;
	}

	public int GetRewardCharExp(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _rewardCharExp;
		}
		return _hardRewardCharExp;
	}

	public int GetRewardExp(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _rewardEXP;
		}
		return _hardRewardExp;
	}

	public int GetRewardGold(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _rewardGold;
		}
		return _hardRewardGold;
	}

	public int GetResultWinRandomBoxCode(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _resultWinRandomBoxCode;
		}
		return _hardResultWinRandomBoxCode;
	}

	public int GetFirstWinRandomBoxCode(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _firstWinRandomBoxCode;
		}
		return _hardFirstWinRandomBoxCode;
	}

	public int GetResultDefeatRandomBoxCode(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _resultDefeatRandomBoxCode;
		}
		return _hardResultDefeatRandomBoxCode;
	}

	public short GetBattleLevel(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return (short)_battleLevel;
		}
		return (short)_hardBattleLevel;
	}

	public int GetMovement(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _movement;
		}
		return _hardMovement;
	}

	public int GetBattleValue(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _battleValue;
		}
		return _hardBattleValue;
	}

	public string GetBattleStageName(StageLevelValue _level)
	{
		string _separator = "-";
		string _levelMarker = "@";
		if (_sb == null)
		{
			_sb = new StringBuilder();
			_sb.Length = 0;
			CampaignModeSeasonData campaignModeSeasonData = CampaignModeData.Data(_seasonType);
			CampaignModeChapterBasic chapterBasicbyIndex = campaignModeSeasonData.GetChapterBasicbyIndex(_chapterIndex);
			if (chapterBasicbyIndex == null)
			{
				GameUtil.Log("GetBattleStageName : _chapterBasic null _chapterIndex : " + _chapterIndex);
			}
			// Local text 6893 is the prefix. Its "@" becomes the season text and "#" becomes text
			// 21030. These replacements run on the builder before the level marker is appended, so
			// the marker survives them.
			_sb.Append(LocalTextData.GetLocalText(6893)).Replace("@", campaignModeSeasonData.GetSeasonLocalText()).Replace("#", LocalTextData.GetLocalText(21030));
			// Appends "-@-", the chapter name, a space, the chapter index, "-" and the stage's
			// position within its chapter. For chapter name N, chapter 2 and stage 3 this gives
			// prefix + "-@-N 2-3".
			_sb.Append(_separator).Append(_levelMarker).Append(_separator)
				.Append(chapterBasicbyIndex._chapterName)
				.Append(" ")
				.Append(_chapterIndex)
				.Append(_separator)
				.Append(campaignModeSeasonData.GetChapterStageNumberByNumber(_index));
		}
		string _value = _sb.ToString();
		// Every "@" left in the copy is replaced, including any inside the chapter name.
		// SLV_LEVEL2 and SLV_LEVEL3 both use text 21032.
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			_value = _value.Replace(_levelMarker, LocalTextData.GetLocalText(21031));
		}
		else if (_level == StageLevelValue.SLV_LEVEL2)
		{
			_value = _value.Replace(_levelMarker, LocalTextData.GetLocalText(21032));
		}
		else if (_level == StageLevelValue.SLV_LEVEL3)
		{
			_value = _value.Replace(_levelMarker, LocalTextData.GetLocalText(21032));
		}
		else
		{
			// Other levels drop "-@", so prefix-@-N 2-3 becomes prefix-N 2-3.
			_value = _value.Replace(_separator + _levelMarker, string.Empty);
		}
		GameUtil.Log("return _value : " + _value);
		return _value;
	}

	public string GetChancePath(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			if (_stageChancePath == "none")
			{
				return string.Empty;
			}
			return _stageChancePath;
		}
		if (_hardStageChancePath == "none")
		{
			return string.Empty;
		}
		return _hardStageChancePath;
	}

	public bool GetFirstWinRewardLarge(StageLevelValue _level)
	{
		if (_level == StageLevelValue.SLV_LEVEL1)
		{
			return _firstWinRewardLarge != 0;
		}
		return _hardFirstWinRewardLarge != 0;
	}
}
