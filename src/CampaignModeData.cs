/*
 * Keeps one lazily created CampaignModeSeasonData per season in a two-slot static array, so
 * seasons 0 and 1 are the valid indices, and maps seasons to battle modes. The mission-code
 * helpers check season 1 first, then season 0. They use each season's main-quest offset to decide
 * which season a mission belongs to.
 */
using UnityEngine;

public static class CampaignModeData
{
	private static CampaignModeSeasonData[] _seasonData = new CampaignModeSeasonData[2];

	public static void ReGameInit()
	{
		for (int i = 0; i < _seasonData.Length; i++)
		{
			if (_seasonData[i] != null)
			{
				// Each season clears its own lists before its slot is emptied, and Data recreates
				// the season on next use.
				_seasonData[i].ReGameInit();
				_seasonData[i] = null;
			}
		}
	}

	public static CampaignModeSeasonData Data(int _season)
	{
		if (_season >= _seasonData.Length)
		{
			Debug.LogError(" CampaignModeData Over Length _season number : " + _season);
		}
		if (_seasonData[_season] == null)
		{
			_seasonData[_season] = new CampaignModeSeasonData(_season);
		}
		return _seasonData[_season];
	}

	public static BattleModeType GetChangeBattleModeTypeBySeasonType(int _seasonType)
	{
		switch ((CampaignModeSeasonType)_seasonType)
		{
		case CampaignModeSeasonType.CMST_SEASON_1:
			return BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1;
		case CampaignModeSeasonType.CMST_SEASON_2:
			return BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON2;
		default:
			// An unknown season logs a warning and falls back to season 1's mode.
			GameUtil.LogWarning("ChangeBattleModeType By SeasonType Unkwon Exception! _seasonType = " + _seasonType);
			return BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1;
		}
	}

	public static int GetCampaignSeasonTypeByMissionCode(int _missionCode)
	{
		// A mission belongs to the first season, checked from 1 down to 0, whose offset is below
		// its code. With offsets 0 and 100, code 150 gives 1, code 50 gives 0, and code 0 matches
		// no season and gives 2.
		for (int _season = 1; _season >= 0; _season--)
		{
			CampaignModeChapterBasicList campaignSeasonModeData = Data(_season).GetCampaignSeasonModeData();
			if (campaignSeasonModeData == null)
			{
				continue;
			}
			if (_missionCode - campaignSeasonModeData._mainQuestIndexOffset <= 0)
			{
				continue;
			}
			return _season;
		}
		return 2;
	}

	public static int GetMissionCodeByMainQuestIndexOffset(int _missionCode)
	{
		for (int _season = 1; _season >= 0; _season--)
		{
			CampaignModeChapterBasicList campaignSeasonModeData = Data(_season).GetCampaignSeasonModeData();
			if (campaignSeasonModeData == null)
			{
				continue;
			}
			if (_missionCode - campaignSeasonModeData._mainQuestIndexOffset <= 0)
			{
				continue;
			}
			// Same scan as above: with offset 100, code 150 becomes 50. A code that matches no
			// season comes back unchanged.
			return _missionCode - campaignSeasonModeData._mainQuestIndexOffset;
		}
		return _missionCode;
	}
}
