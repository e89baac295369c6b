using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The campaign window's map (its own script is not in the first commit): it asks for the user's
/// progress, shows a season's chapters as tiles and the chosen chapter's stages at the level that
/// the tabs choose (SelectLevel, StageAutoSelect), and hands an open stage that a tile or stage
/// item reports (OnSelectChapter, OnStageSelectGridItem) to the stage starter. A locked season,
/// chapter or stage shows its message and starts nothing.
/// </summary>
public class CampaignModeGUI : MonoBehaviour
{
	public GameObject _objectTabWindow;					// level tabs (CampaignTabWindow)
	public GameObject _objectTileParent;				// chapter map
	public GameObject _objectStageGrid;					// stage items of the chosen chapter
	public GameObject _objectRewardParent;				// first win rewards drawn over the items
	public GameObject _objectStageStarter;				// CampaignStageStarter
	public GameObject _objectNpc;						// CampaignNpcController
	public GameObject _objectQuickStartButton;			// CampaignQuickStartButton
	public UILabel _labelSeasonTitle;
	public UILabel _labelChapterTitle;
	public GameObject _objectNewChapterMessageBox;

	public int _maxStageItem = 10;

	private int _seasonType = 0;
	private bool _isDataLoaded = false;
	private int _targetStageValue = 0;
	private List<GameObject> _tileList = new List<GameObject>();
	private List<GameObject> _stageItemList = new List<GameObject>();

	void Awake()
	{
		for (int i = 0; i < _maxStageItem; ++i)
		{
			GameObject _item = Instantiate(Resources.Load("Prefabs/CampaignGUI/CampaignStageListItem", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity) as GameObject;
			_item.name = "Stage" + (i + 1);
			_item.transform.parent = _objectStageGrid.transform;
			_item.transform.localPosition = new Vector3(i * 120f, 0f, 0f);
			_item.SendMessage("SetEventTrigger", gameObject);
			_item.SendMessage("SetChildParent", _objectRewardParent);
			_item.SetActive(false);
			_stageItemList.Add(_item);
		}
	}

	void OnEnable()
	{
		_isDataLoaded = false;
		WebServerModule.instance.Request(new UserCampaignDataRequest(OnCompleteCampaignData));
	}

	void OnCompleteCampaignData()
	{
		_isDataLoaded = true;
		if (!IsSeasonOpen(UserCampaignManager.GetLastSelectModeSeason()))
		{
			SelectSeason(0);
		}
		else
		{
			SelectSeason(UserCampaignManager.GetLastSelectModeSeason());
		}
		_objectQuickStartButton.SetActive(true);
		_objectQuickStartButton.SendMessage("SetAutoQuickInfo");
		ShowNewChapter();
		if (_targetStageValue != 0)
		{
			SelectTargetStage(_targetStageValue);
		}
	}

	/// <summary>
	/// A season opens when its open flag is set and the stage that it names in the season it
	/// checks has been passed (a limit of 0 names none).
	/// </summary>
	bool IsSeasonOpen(int _season)
	{
		CampaignModeSeasonData _data = CampaignModeData.Data(_season);
		if (_data.GetOpenSeason() == 0)
		{
			return false;
		}
		return _data.GetStageLimit() == 0 || UserCampaignManager.GetStageNumber(_data.GetCheckSeasonType(), (int)StageLevelValue.SLV_LEVEL0) > _data.GetStageLimit();
	}

	/// <summary>
	/// The season tab: a locked season says which stage opens it; an open one shows its chapters
	/// and selects its level's tab.
	/// </summary>
	void SelectSeason(int _season)
	{
		if (!IsSeasonOpen(_season))
		{
			CampaignModeSeasonData _data = CampaignModeData.Data(_season);
			string _text = LocalTextData.GetLocalText(5023);
			CampaignModeSeasonData _checkData = CampaignModeData.Data(_data.GetCheckSeasonType());
			CampaignModeBattleBasic _basic = _checkData.GetCampaignBattleBasicByNumber(_data.GetStageLimit(), false);
			if (_data.GetOpenSeason() != 0 && _basic != null)
			{
				_text = LocalTextData.GetLocalText(1467).Replace("$", _checkData.GetSeasonLocalText())
					.Replace("@", string.Format("[{0}] {1}-{2}", LocalTextData.GetLocalText(1191), _basic._chapterIndex, _checkData.GetChapterStageNumberByNumber(_data.GetStageLimit())));
			}
			SendMessageBox(new MessageBoxData(_text, null, MsgBoxType.MSG_SHADOW_OK));
			return;
		}

		_seasonType = _season;
		CampaignModeSeasonData _seasonData = CampaignModeData.Data(_seasonType);
		_labelSeasonTitle.text = _seasonData.GetSeasonLocalText() + " " + _seasonData.GetSeasonTitleLocalText();

		int _count = _seasonData.GetChapterBasicCount();
		while (_tileList.Count < _count)
		{
			GameObject _tile = Instantiate(Resources.Load("Prefabs/CampaignGUI/CampaignModeTile", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity) as GameObject;
			_tile.transform.parent = _objectTileParent.transform;
			_tileList.Add(_tile);
		}
		for (int i = 0; i < _tileList.Count; ++i)
		{
			_tileList[i].SetActive(i < _count);
			if (i < _count)
			{
				_tileList[i].name = "Chapter" + (i + 1);
				_tileList[i].SendMessage("SetSeasonInfo", _seasonType);
				_tileList[i].SendMessage("SetEventTrigger", gameObject);
				_tileList[i].SendMessage("SetObjectByIndex", i + 1);
				_tileList[i].SendMessage("UpdateItem");
			}
		}

		_objectTabWindow.SendMessage("OnFixedSelect", (int)UserCampaignManager.GetSelectChapterLevel(_seasonType));
	}

	/// <summary>
	/// From the tab that is pressed; an already selected tab is pressed again to show its stages.
	/// </summary>
	void SelectLevel(int _level)
	{
		UserCampaignManager.SetSelectChapterLevel(_seasonType, (StageLevelValue)_level);
	}

	/// <summary>
	/// Shows the chapter of the level's next stage (the last chapter once all are cleared).
	/// </summary>
	void StageAutoSelect()
	{
		if (!_isDataLoaded)
		{
			return;
		}
		CampaignModeSeasonData _seasonData = CampaignModeData.Data(_seasonType);
		CampaignModeBattleBasic _basic = _seasonData.GetCampaignBattleBasicByNumber(UserCampaignManager.GetStageNumber(_seasonType, (int)UserCampaignManager.GetSelectChapterLevel(_seasonType)), true);
		ShowChapter(_seasonData.GetChapterBasicbyIndex(_basic._chapterIndex));
	}

	/// <summary>
	/// A chapter past the one of the level's next stage is not open yet.
	/// </summary>
	void OnSelectChapter(CampaignModeChapterBasic _chapterBasic)
	{
		int _stageNumber = UserCampaignManager.GetStageNumber(_seasonType, (int)UserCampaignManager.GetSelectChapterLevel(_seasonType));
		if (_chapterBasic._index > CampaignModeData.Data(_seasonType).GetChapterIndexByNumber(_stageNumber))
		{
			SendMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1194), null, MsgBoxType.MSG_SHADOW_OK));
			return;
		}
		ShowChapter(_chapterBasic);
	}

	void ShowChapter(CampaignModeChapterBasic _chapterBasic)
	{
		StageLevelValue _level = UserCampaignManager.GetSelectChapterLevel(_seasonType);
		UserCampaignManager.SetSelectChapterNumber(_seasonType, _chapterBasic._index);
		_labelChapterTitle.text = string.Format("{0}{1} {2}", LocalTextData.GetLocalText(1190), _chapterBasic._index, _chapterBasic._chapterName);

		int _stageNumber = UserCampaignManager.GetStageNumber(_seasonType, (int)_level);
		List<CampaignModeBattleBasic> _battleList = _chapterBasic._campaignModeBattleList;
		for (int i = 0; i < _stageItemList.Count; ++i)
		{
			_stageItemList[i].SetActive(i < _battleList.Count);
			if (i < _battleList.Count)
			{
				StageButtonValue _state = _battleList[i]._index <= _stageNumber ? StageButtonValue.SSV_OPEN : StageButtonValue.SSV_CLEAR_LIMIT;
				_stageItemList[i].SendMessage("SetItemIndex", i);
				_stageItemList[i].SendMessage("CreateStageItemInfo", _battleList[i]);
				_stageItemList[i].SendMessage("SetStageItem", new StageItemButtonInfo(_state, _chapterBasic.GetLevelLimit(_level)));
			}
		}

		CampaignModeBattleBasic _battleBasic = CampaignModeData.Data(_seasonType).SelectBattleAbleStage(_chapterBasic, _level);
		StoryDataBasic _storyBasic = _battleBasic == null ? null : StoryData.GetStoryDataBasicByCode(_battleBasic._storyDataListCode);
		_objectNpc.SetActive(_storyBasic != null);
		if (_storyBasic != null)
		{
			_objectNpc.SendMessage("ShowNpc", _storyBasic);
		}
	}

	/// <summary>
	/// A stage past the level's next one, or of a chapter above the user's level, starts nothing.
	/// </summary>
	void OnStageSelectGridItem(CampaignModeBattleBasic _battleBasic)
	{
		StageLevelValue _level = UserCampaignManager.GetSelectChapterLevel(_battleBasic._seasonType);
		int _limitLevel = CampaignModeData.Data(_battleBasic._seasonType).GetChapterBasicbyIndex(_battleBasic._chapterIndex).GetLevelLimit(_level);
		if (_battleBasic._index > UserCampaignManager.GetStageNumber(_battleBasic._seasonType, (int)_level))
		{
			SendMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1194), null, MsgBoxType.MSG_SHADOW_OK));
			return;
		}
		if (UserDataManager.UserData.GetLevel() < _limitLevel)
		{
			SendMessageBox(new MessageBoxData(string.Format("{0} {1}", _limitLevel, LocalTextData.GetLocalText(1277)), null, MsgBoxType.MSG_SHADOW_OK));
			return;
		}
		_objectStageStarter.SendMessage("StageBattleReady", _battleBasic);
	}

	/// <summary>
	/// The quick start's target (a stage's index times ten plus its level) in the last season
	/// played: that stage starts as if chosen, once the progress is in.
	/// </summary>
	void SelectTargetStage(int _value)
	{
		_targetStageValue = _value;
		if (!_isDataLoaded)
		{
			return;
		}
		_targetStageValue = 0;
		int _season = UserCampaignManager.GetLastSelectModeSeason();
		CampaignModeBattleBasic _basic = CampaignModeData.Data(_season).GetCampaignBattleBasicByIndex(_value / 10);
		if (_basic == null)
		{
			return;
		}
		UserCampaignManager.SetSelectChapterLevel(_season, (StageLevelValue)(_value % 10));
		OnStageSelectGridItem(_basic);
	}

	/// <summary>
	/// Announces the chapter or season that the last clear opened, once.
	/// </summary>
	void ShowNewChapter()
	{
		for (int _season = 0; _season < 2; ++_season)
		{
			CampaignModeSeasonData _data = CampaignModeData.Data(_season);
			NewChapterMessageBoxData _boxData = null;
			if (UserCampaignManager.GetCampaignNewSeason(_season) != 0)
			{
				_boxData = new NewChapterMessageBoxData(_data.GetChapterBasicbyFirst(), NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_NEW_SEASON);
			}
			else if (UserCampaignManager.GetCampaignNewChapter(_season) != 0)
			{
				_boxData = new NewChapterMessageBoxData(_data.GetChapterBasicbyIndex(UserCampaignManager.GetCampaignNewChapter(_season)), NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL1);
			}
			else if (UserCampaignManager.GetCampaignNewChapterHard(_season) != 0)
			{
				_boxData = new NewChapterMessageBoxData(_data.GetChapterBasicbyIndex(UserCampaignManager.GetCampaignNewChapterHard(_season)), NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL2);
			}
			UserCampaignManager.SetCampaignNewSeason(_season, 0);
			UserCampaignManager.SetCampaignNewChapter(_season, 0);
			UserCampaignManager.SetCampaignNewChapterHard(_season, 0);
			if (_boxData != null && _boxData._basic != null)
			{
				_objectNewChapterMessageBox.SetActive(true);
				_objectNewChapterMessageBox.SendMessage("SetMessageBox", _boxData);
				return;
			}
		}
	}

	void SendMessageBox(MessageBoxData _data)
	{
		if (FindObjectManager.instance)
		{
			FindObjectManager.instance.SetMessageBox(_data);
		}
	}
}
