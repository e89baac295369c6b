/*
 * Holds one spin-off stage's data with a single difficulty, so its getters return fields directly.
 * Chapter index and stage number are not serialized and feed the cached display name. The
 * required-character codes are parsed from a '*'-separated string on first request and kept.
 */
using System;
using System.Collections.Generic;
using System.Text;

[Serializable]
public class CampaignSpinoffBattleBasic
{
	public int _index;

	public int _movement;

	public int _enemyBattleIndex;

	public int _enemyCode;

	/// <summary>
	/// -1 means no boss, and any other value makes IsBossStage true.
	/// </summary>
	public int _bossPosition;

	public int _battleMapIndex;

	public int _battleLevel;

	public int _battleValue;

	public string _battleReadyFocus = string.Empty;

	public int _storyDataListCode;

	public int _rewardEXP;

	public int _rewardGold;

	public int _resultWinRandomBoxCode;

	public int _firstWinRandomBoxCode;

	/// <summary>
	/// GetFirstWinRewardLarge reads nonzero as true.
	/// </summary>
	public int _firstWinRewardLarge;

	public int _resultDefeatRandomBoxCode;

	public int _rewardCharExp;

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
	/// Codes separated by '*', parsed by GetMustCharCodeList.
	/// </summary>
	public string _mustCharCode;

	[NonSerialized]
	public int _chapterIndex;

	/// <summary>
	/// Appears at the end of the stage name.
	/// </summary>
	[NonSerialized]
	public int _stageNumber;

	[NonSerialized]
	private StringBuilder _sb;

	[NonSerialized]
	private List<int> _mustCharCodeList;

	public bool IsBossStage()
	{
		if (_bossPosition == -1)
		{
			return false;
		}
		return true;
	}

	public int GetBattleIndex()
	{
		return _enemyBattleIndex;
	}

	public int GetRewardCharExp()
	{
		return _rewardCharExp;
	}

	public int GetRewardExp()
	{
		return _rewardEXP;
	}

	public int GetRewardGold()
	{
		return _rewardGold;
	}

	public int GetResultWinRandomBoxCode()
	{
		return _resultWinRandomBoxCode;
	}

	public int GetFirstWinRandomBoxCode()
	{
		return _firstWinRandomBoxCode;
	}

	public int GetResultDefeatRandomBoxCode()
	{
		return _resultDefeatRandomBoxCode;
	}

	public short GetBattleLevel()
	{
		return (short)_battleLevel;
	}

	public int GetMovement()
	{
		return _movement;
	}

	public int GetBattleValue()
	{
		return _battleValue;
	}

	/// <summary>
	/// The name is built once and cached; a missing chapter logs and gives "-", and is not cached.
	/// </summary>
	public string GetBattleStageName()
	{
		string _separator = "-";
		if (_sb == null)
		{
			_sb = new StringBuilder();
			_sb.Length = 0;
			CampaignSpinoffChapterBasic chapterBasicbyIndex = CampaignSpinoffModeData.GetChapterBasicbyIndex(_chapterIndex);
			if (chapterBasicbyIndex == null)
			{
				GameUtil.Log("GetBattleStageName : _chapterBasic null _chapterIndex : " + _chapterIndex);
				_sb = null;
				return _separator;
			}
			CampaignSpinoffChapterBasicList campaignSpinoffChapterBasicList = CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList();
			// Local text 6893 has "@" set to the spin-off season text and "#" set to the chapter
			// type's text. Then come " - ", the chapter name, a space and the stage number, so for
			// name N and stage 4 the tail is " - N 4".
			_sb.Append(LocalTextData.GetLocalText(6893)).Replace("@", campaignSpinoffChapterBasicList.GetSeasonText()).Replace("#", CampaignSpinoffModeData.GetSpinoffTypeText(chapterBasicbyIndex._type));
			_sb.Append(" ").Append(_separator)
				.Append(" ")
				.Append(chapterBasicbyIndex._chapterName)
				.Append(" ")
				.Append(_stageNumber);
		}
		GameUtil.Log("return _value : " + _sb.ToString());
		return _sb.ToString();
	}

	public bool GetFirstWinRewardLarge()
	{
		return _firstWinRewardLarge != 0;
	}

	public List<int> GetMustCharCodeList()
	{
		// Built once. A null or empty source leaves an empty list, which is still cached.
		if (_mustCharCodeList == null)
		{
			_mustCharCodeList = new List<int>();
			if (!string.IsNullOrEmpty(_mustCharCode))
			{
				// Empty pieces, as in "101*205*" or "**", are skipped, so the first example yields
				// 101 and 205. Each piece must parse as a 16-bit signed number, or Convert throws.
				string[] _codes = _mustCharCode.Split('*');
				for (int i = 0; i < _codes.Length; i++)
				{
					if (!string.IsNullOrEmpty(_codes[i]))
					{
						_mustCharCodeList.Add(Convert.ToInt16(_codes[i]));
					}
				}
			}
		}
		return _mustCharCodeList;
	}
}
