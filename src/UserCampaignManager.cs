using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The user's campaign progress for each season and level: the next stage to play (1 before any
/// clear), the stars of each cleared stage, the chapters newly opened, and on this device the
/// level chosen, the last stage played and the start talks seen. The login reply and the
/// campaign progress reply fill it (SetCampaignData).
/// </summary>
public static class UserCampaignManager
{
	private const int _seasonCount = 2;
	private const int _levelCount = 2;
	private static int[,] _stageNumber = new int[_seasonCount, _levelCount];
	private static Dictionary<int, int>[,] _stageClearStar = new Dictionary<int, int>[_seasonCount, _levelCount];
	private static StageLevelValue[] _selectChapterLevel = new StageLevelValue[_seasonCount];
	private static int[] _selectChapterNumber = new int[_seasonCount];
	private static int[] _campaignStoryStage = new int[_seasonCount];
	private static int[] _newChapter = new int[_seasonCount];
	private static int[] _newChapterHard = new int[_seasonCount];
	private static int[] _newSeason = new int[_seasonCount];
	private static List<int>[] _clearLargeTalk = new List<int>[_seasonCount];
	private static List<int>[] _clearSmallTalk = new List<int>[_seasonCount];

	/// <summary>
	/// Reads the reply's "campaign_list": for each season and level its next stage, the stars of
	/// its stages from the first ("3*2*1*" gives stage 1 three stars), and the chapter or season
	/// that the last clear opened. The talks that this device has seen for the user come back too.
	/// </summary>
	public static void SetCampaignData(JSONObject _json)
	{
		JSONObject _list = _json.GetField("campaign_list");
		if (_list == null)
		{
			return;
		}
		_stageNumber = new int[_seasonCount, _levelCount];
		_stageClearStar = new Dictionary<int, int>[_seasonCount, _levelCount];
		_clearLargeTalk = new List<int>[_seasonCount];
		for (int i = 0; i < _list.Count; ++i)
		{
			JSONObject _item = _list[i];
			int _season = int.Parse(WebRequestBasic.GetJsonToString(_item, "season"));
			int _level = int.Parse(WebRequestBasic.GetJsonToString(_item, "level"));
			_stageNumber[_season, _level] = int.Parse(WebRequestBasic.GetJsonToString(_item, "stage_number"));
			Dictionary<int, int> _stars = GetStarDictionary(_season, _level);
			string[] _starList = WebRequestBasic.GetJsonToString(_item, "star_list").Split(new char[] { '*' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int j = 0; j < _starList.Length; ++j)
			{
				_stars[j + 1] = int.Parse(_starList[j]);
			}
			int _newChapterIndex;
			int.TryParse(WebRequestBasic.GetJsonToString(_item, "new_chapter"), out _newChapterIndex);
			if (_level == 0)
			{
				_newChapter[_season] = _newChapterIndex;
				int.TryParse(WebRequestBasic.GetJsonToString(_item, "new_season"), out _newSeason[_season]);
			}
			else
			{
				_newChapterHard[_season] = _newChapterIndex;
			}
		}
		for (int _season = 0; _season < _seasonCount; ++_season)
		{
			int _code = PlayerPrefs.GetInt(LargeTalkKey(_season));
			if (_code != 0)
			{
				AddLargeTalkClear(_season, _code, true, true);
			}
		}
	}

	/// <summary>
	/// The next stage to play of the season's level: one past the last cleared, 1 before any.
	/// </summary>
	public static int GetStageNumber(int _seasonType, int _level)
	{
		return Mathf.Max(1, _stageNumber[_seasonType, _level]);
	}

	public static int GetStageClearStar(int _seasonType, int _level, int _stageIndex)
	{
		int _star;
		return GetStarDictionary(_seasonType, _level).TryGetValue(_stageIndex, out _star) ? _star : (int)StageClearStarValue.SCSV_STAR_NONE;
	}

	static Dictionary<int, int> GetStarDictionary(int _seasonType, int _level)
	{
		if (_stageClearStar[_seasonType, _level] == null)
		{
			_stageClearStar[_seasonType, _level] = new Dictionary<int, int>();
		}
		return _stageClearStar[_seasonType, _level];
	}

	public static void SetSelectChapterLevel(int _seasonType, StageLevelValue _level)
	{
		_selectChapterLevel[_seasonType] = _level;
	}

	public static StageLevelValue GetSelectChapterLevel(int _seasonType)
	{
		return _selectChapterLevel[_seasonType];
	}

	public static void SetSelectChapterNumber(int _seasonType, int _chapterIndex)
	{
		_selectChapterNumber[_seasonType] = _chapterIndex;
	}

	/// <summary>
	/// The stage whose start talk may play: the season's newest stage of the first level.
	/// </summary>
	public static void SetCampaignStoryStage(int _seasonType)
	{
		_campaignStoryStage[_seasonType] = GetStageNumber(_seasonType, (int)StageLevelValue.SLV_LEVEL0);
	}

	public static int GetCampaignStoryStage(int _seasonType)
	{
		return _campaignStoryStage[_seasonType];
	}

	public static bool IsLargeTalkClear(int _seasonType, int _code)
	{
		return GetClearLargeTalk(_seasonType).Contains(_code);
	}

	/// <summary>
	/// Marks the talk as seen; a start talk seen is kept on this device for the user, unless it is
	/// the one just loaded from there.
	/// </summary>
	public static void AddLargeTalkClear(int _seasonType, int _code, bool _isStart, bool _isLoad)
	{
		if (IsLargeTalkClear(_seasonType, _code))
		{
			return;
		}
		GetClearLargeTalk(_seasonType).Add(_code);
		if (_isStart && !_isLoad)
		{
			PlayerPrefs.SetInt(LargeTalkKey(_seasonType), _code);
			PlayerPrefs.Save();
		}
	}

	static List<int> GetClearLargeTalk(int _seasonType)
	{
		if (_clearLargeTalk[_seasonType] == null)
		{
			_clearLargeTalk[_seasonType] = new List<int>();
		}
		return _clearLargeTalk[_seasonType];
	}

	static string LargeTalkKey(int _seasonType)
	{
		return "campaign_story_largeStart_" + _seasonType + "_" + UserDataManager.UserData.GetUserIndex();
	}

	/// <summary>
	/// Keeps the stage last played, with its season and level, for the quick start.
	/// </summary>
	public static void SetLastPlayStageInfo(int _seasonType, int _level, int _stageIndex)
	{
		string _user = UserDataManager.UserData.GetUserIndex().ToString();
		PlayerPrefs.SetInt("campaign_last_season_" + _user, _seasonType);
		PlayerPrefs.SetInt("campaign_last_stage_" + _seasonType + "_" + _user, _stageIndex);
		PlayerPrefs.SetInt("campaign_last_level_" + _seasonType + "_" + _user, _level);
		PlayerPrefs.Save();
	}

	public static int GetLastSelectModeSeason()
	{
		return PlayerPrefs.GetInt("campaign_last_season_" + UserDataManager.UserData.GetUserIndex());
	}

	/// <summary>
	/// The stage last played in the season, or its next stage of the first level before any.
	/// </summary>
	public static int GetLastPlayStageNumber(int _seasonType)
	{
		int _stage = PlayerPrefs.GetInt("campaign_last_stage_" + _seasonType + "_" + UserDataManager.UserData.GetUserIndex());
		return _stage != 0 ? _stage : GetStageNumber(_seasonType, (int)StageLevelValue.SLV_LEVEL0);
	}

	public static int GetLastPlayStageLevel(int _seasonType)
	{
		return PlayerPrefs.GetInt("campaign_last_level_" + _seasonType + "_" + UserDataManager.UserData.GetUserIndex());
	}

	/// <summary>
	/// The chapter that the last clear opened in the season's first level (0 for none).
	/// </summary>
	public static int GetCampaignNewChapter(int _seasonType)
	{
		return _newChapter[_seasonType];
	}

	public static void SetCampaignNewChapter(int _seasonType, int _chapterIndex)
	{
		_newChapter[_seasonType] = _chapterIndex;
	}

	public static int GetCampaignNewChapterHard(int _seasonType)
	{
		return _newChapterHard[_seasonType];
	}

	public static void SetCampaignNewChapterHard(int _seasonType, int _chapterIndex)
	{
		_newChapterHard[_seasonType] = _chapterIndex;
	}

	/// <summary>
	/// Nonzero when the last clear opened the season.
	/// </summary>
	public static int GetCampaignNewSeason(int _seasonType)
	{
		return _newSeason[_seasonType];
	}

	public static void SetCampaignNewSeason(int _seasonType, int _value)
	{
		_newSeason[_seasonType] = _value;
	}

	/// <summary>
	/// Where the campaign's flow stands (nothing in the build sets another state than CMS_NONE yet).
	/// </summary>
	static CampaignModeState _campaignModeState = CampaignModeState.CMS_NONE;

	public static CampaignModeState GetCampaignModeState()
	{
		return _campaignModeState;
	}

	/// <summary>
	/// Whether the battle talk that starts at that step has played in the season this session.
	/// </summary>
	public static bool IsSmallTalkClear(int _seasonType, int _code)
	{
		return GetClearSmallTalk(_seasonType).Contains(_code);
	}

	public static void AddSmallTalkClear(int _seasonType, int _code, bool _isStart)
	{
		if (IsSmallTalkClear(_seasonType, _code))
		{
			return;
		}
		GetClearSmallTalk(_seasonType).Add(_code);
	}

	static List<int> GetClearSmallTalk(int _seasonType)
	{
		if (_clearSmallTalk[_seasonType] == null)
		{
			_clearSmallTalk[_seasonType] = new List<int>();
		}
		return _clearSmallTalk[_seasonType];
	}
}
