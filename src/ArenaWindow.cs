/*
 * Runs the arena lobby screen's entry sequence. Enabling it plays the arena music and may first
 * show a mode story once per user, then requests phase and owner data. When the owner data
 * arrives, it fills the screen, fades in and handles pending tournament rewards, ending with the
 * ranking-season check. Most widgets are driven by name through SendMessage. The reward list and
 * advance win count are shared between the reward request and the viewer loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArenaWindow : MonoBehaviour
{
    public GameObject _objectLargeTalkWindow;
    public GameObject _objectShopWindow;
    public GameObject _objectFriendlyMatchListWindow;
    public GameObject _objectRankingButton;
    public GameObject _objectMatchingButton;
    public GameObject _objectCheerResultButton;
    public GameObject _objectNpcContain;
    public GameObject _objectRewardInfoContain;
    public GameObject _objectUsableCharContain;
    public GameObject _objectUsableCharTooltip;
    public GameObject _objectPhaseItemList;
    public GameObject _objectTournamentCheerGetReward;

    /// <summary>
    /// Found lazily on the first owner-data response; it stays null if FindObjectManager is
    /// missing.
    /// </summary>
    private GameObject _objectArenaMatchingWindow = null;
    /// <summary>
    /// Stays -1 unless SetAdvanceWinCount is called before the reward window is filled.
    /// </summary>
    private int _advanceWinCount = -1;
    /// <summary>
    /// Filled through SetRewardGoods during a reward request, then consumed front-first by
    /// CreateViewer.
    /// </summary>
    private List<ArenaTournamentRewardData> _rewardDataList = new List<ArenaTournamentRewardData>();

    public void OnClickUsableCharTooltip()
    {
        _objectUsableCharTooltip.SetActive(true);
    }

    /// <summary>
    /// The same availability and attack-character checks gate the friendly-match list; this path
    /// also requires free inventory room before matching starts.
    /// </summary>
    private void OnClickMatchingStart()
    {
        if (!ArenaManager.IsAbleMatching()) return;
        if (!ArenaManager.IsAbleAttackCharCheck())
        {
            if (FindObjectManager.instance)
            {
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1824), null, MsgBoxType.MSG_SHADOW_OK));
            }
            return;
        }

        if (InventoryMaxCheckManager.instance && !InventoryMaxCheckManager.instance.IsOpenAbleByBattleStartInven())
        {
            return;
        }
        _objectArenaMatchingWindow.SetActive(true);
        // Activating the window before sending the message lets its components receive
        // StartArenaMatching.
        _objectArenaMatchingWindow.SendMessage("StartArenaMatching");
    }

    private void OnClickFriendlyMatchListWindow()
    {
        if (!ArenaManager.IsAbleMatching()) return;
        if (!ArenaManager.IsAbleAttackCharCheck())
        {
            if (FindObjectManager.instance)
            {
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1824), null, MsgBoxType.MSG_SHADOW_OK));
            }
            return;
        }
        
        _objectFriendlyMatchListWindow.SetActive(true);
        // Opens the list on tab index 0.
        _objectFriendlyMatchListWindow.SendMessage("SelectTabIndex", GameUtil.ParseInt(0));
    }

    void OnEnable()
    {
        GameUtil.PlayAudio(SoundType.ST_BGM, SoundExtendData.Data._modeArena);
        ShowModeStory();
    }

    /// <summary>
    /// Leaving the screen without a level change stops this window's coroutines, such as the
    /// reward-pause refresh, and switches back to the lobby music.
    /// </summary>
    private void OnDisable()
    {
        if (LoadingManager.IsNotChangeLevel())
        {
            return;
        }
        StopAllCoroutines();

        if (!LoadingManager.IsNotChangeLevel())
        {
            GameUtil.PlayAudio(SoundType.ST_BGM, SoundExtendData.Data._mainLobby);
        }
    }

    /// <summary>
    /// Runs only on resume. Restarting the refresh coroutine after StopAllCoroutines keeps only one
    /// pending refresh.
    /// </summary>
    void OnApplicationPause(bool _pause)
    {
        if (!_pause)
        {
            StopAllCoroutines();
            StartCoroutine("AfterApplicationPause");
        }
    }

    private void ShowModeStory()
    {
        int _modeStoryCode = ArenaBattleInfoData.Info._storyCode;
        // The key is per user index and holds the last story code shown. A new code in
        // ArenaBattleInfoData shows the story again.
        int _showedStory = PlayerPrefs.GetInt("_arena_story_" + UserDataManager.UserData.GetUserIndex());

		if (_showedStory != _modeStoryCode)
		{
			StoryDataBasic _modeStory = StoryData.GetStoryDataBasicByCode(_modeStoryCode);
			// If the code has no story data, the talk step is skipped and the data request runs
			// directly.
			if (_modeStory == null)
			{
				RequestArenaData();
				return;
			}
			_objectLargeTalkWindow.SetActive(true);
			// RequestArenaData is the talk window's completion callback, so the data request waits
			// until the story ends.
			_objectLargeTalkWindow.SendMessage("SetTalkValue", new LargeTalkValue(_modeStory.GetStartTalkList(), gameObject, "RequestArenaData", true, false));

			// Saved when the story opens rather than when it ends, so it is not shown again even
			// if interrupted.
			PlayerPrefs.SetInt("_arena_story_" + UserDataManager.UserData.GetUserIndex(), _modeStoryCode);
			PlayerPrefs.Save();
		}
        else
		{
			RequestArenaData();
		}

    }
    
    private void RequestArenaData()
    {
        WebServerModule.instance.Request(new ArenaPhaseInfoRequest());
        // Only the owner-data request has a completion callback; it drives the rest of the entry
        // sequence.
        WebServerModule.instance.Request(new OwnerArenaDataRequest(gameObject, OnCompleteOwnerArenaData));
    }

    /// <summary>
    /// Fades out the loading cover and shows an error box targeting this object. OnMsgOk then
    /// routes to OnClose.
    /// </summary>
    private void OnRequestFailed()
    {
        if (FindObjectManager.instance != null)
        {
            BlackScene.instance.SetFadeOut(null, 0.3f);
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1964), gameObject, MsgBoxType.MSG_SHADOW_OK));
        }
    }

    private void OnMsgOk()
    {
        OnClose();
    }

    /// <summary>
    /// While matching is in progress, a close request cancels matching instead and leaves the
    /// window open.
    /// </summary>
    private void OnClose()
    {
        if (_objectArenaMatchingWindow != null && _objectArenaMatchingWindow.activeInHierarchy)
        {
            _objectArenaMatchingWindow.SendMessage("OnClickCancelMaching");
            return;
        }

        gameObject.SetActive(false);
    }

    IEnumerator AfterApplicationPause()
    {
        // Waits one frame after resume before closing the shop and refreshing the widgets.
        yield return null;
        if (_objectShopWindow.activeInHierarchy)
        {
            _objectShopWindow.SendMessage("OnClose");
        }
        ShowArenaMode();
    }

    private void OnCompleteOwnerArenaData()
    {
        if (_objectArenaMatchingWindow == null && FindObjectManager.instance != null)
            _objectArenaMatchingWindow = FindObjectManager.instance.GetObject("ArenaMatchingWindow");
        StartEnterProcess();
    }

    /// <summary>
    /// The widgets are filled before the fade, and reward handling waits for the fade callback.
    /// </summary>
    private void StartEnterProcess()
    {
        ShowArenaMode();
        SetPhaseInfoList();
        BlackScene.instance.SetFadeOut(OnCompleteBlackSceneFadeIn, 0.3f);
    }
    
    private void OnCompleteBlackSceneFadeIn()
    {
        ShowReward();

    }

    private void ShowArenaMode()
    {
        SetNpcText();
        _objectNpcContain.SendMessage("SetNpc");
        _objectUsableCharContain.SendMessage("SetData");
        _objectRewardInfoContain.SendMessage("SetInfo");
        _objectCheerResultButton.SendMessage("SetIssue");
    }

    /// <summary>
    /// During the tournament entry week a fixed localized text wins; otherwise the text depends on
    /// whether matching is currently possible.
    /// </summary>
    private void SetNpcText()
    {
        string _strNpcText = string.Empty;
        if (ArenaTournamentManager.GetOpenState() == ArenaTournamentOpenState.ATOS_ENTRY_WEEK)
        {
            _strNpcText = LocalTextData.GetLocalText(1891);
        }
        else
        {
            _strNpcText = ArenaManager.IsAbleMatching(false) ? ArenaBattleInfoData.Info._registerAfterNpcHelpText : ArenaBattleInfoData.Info._registerBeforeNpcHelpText;
        }
        
        _objectNpcContain.SendMessage("SetHelpText", _strNpcText);
    }

    private void SetPhaseInfoList()
    {
        _objectPhaseItemList.SendMessage("Initialize");
        // The matching button is set one frame after the phase list's Initialize message.
        StartCoroutine("DelaySetMatchingButton");
    }

    IEnumerator DelaySetMatchingButton()
    {
        yield return null;
        _objectMatchingButton.SendMessage("SetButton");
    }

    /// <summary>
    /// Final step of every reward path. On a new season it shows a notice and requests phase info
    /// again, then sets the ranking button's icon from the new-phase ranking state.
    /// </summary>
    private void CheckRankingSeason()
    {
        if (ArenaManager.IsNewSeason())
        {
            if (FindObjectManager.instance)
            {
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1851), null, MsgBoxType.MSG_SHADOW_OK));
            }
            WebServerModule.instance.Request(new ArenaPhaseInfoRequest());
        }
        _objectRankingButton.SendMessage("SetIcon", ArenaManager.IsNewPhaseRanking());
    }

    private void OnRewardRequestFailed(int _localTextCode)
    {
        if (FindObjectManager.instance != null)
        {
            BlackScene.instance.SetFadeOut(null, 0.3f);
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(_localTextCode), gameObject, MsgBoxType.MSG_SHADOW_OK));
        }
    }

    private void ShowReward()
    {
        // The list is cleared before requesting, so rewards from an earlier entry are not shown
        // again.
        if (ArenaTournamentManager.IsExistTournamentReward)
        {
            _rewardDataList.Clear();
            WebServerModule.instance.Request(new ArenaTournamentRewardRequest(gameObject, OnCompleteGetRewardRequest));
        }
        else
        {
            CheckRankingSeason();
        }
    }

    private void SetRewardGoods(ArenaTournamentRewardData _data)
    {
        _rewardDataList.Add(_data);
    }

    private void SetAdvanceWinCount(int _advanceWinCount)
    {
        this._advanceWinCount = _advanceWinCount;
    }

    /// <summary>
    /// With rewards, the cheer reward window takes over and gets this object as its event trigger;
    /// with none, the season check runs now.
    /// </summary>
    private void OnCompleteGetRewardRequest()
    {
        if (_rewardDataList.Count > 0)
        {
            _objectTournamentCheerGetReward.SetActive(true);
            _objectTournamentCheerGetReward.SendMessage("SetEventTrigger", gameObject);
            _objectTournamentCheerGetReward.SendMessage("SetAdvanceWinCount", _advanceWinCount);
            _objectTournamentCheerGetReward.SendMessage("SetRewardList", _rewardDataList);
        }
        else
        {
            CheckRankingSeason();
        }
    }

    /// <summary>
    /// Starts the viewer chain from the first remaining reward, or goes straight to the season
    /// check when none are left.
    /// </summary>
    private void ShowRewardViewer()
    {
        if (_rewardDataList.Count > 0)
        {
            CreateViewer(_rewardDataList[0]);
        }
        else
        {
            CheckRankingSeason();
        }
    }

    /// <summary>
    /// Removing the reward before showing it keeps the list shrinking, so the close-callback loop
    /// ends. With FindObjectManager missing, no viewer opens and the chain stops there.
    /// </summary>
    private void CreateViewer(ArenaTournamentRewardData _data)
    {
        _rewardDataList.Remove(_data);

        if (FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetViewer(new ViewerCardInfo(_data._goodsBasic._type, _data._goodsBasic._code, _data._goodsBasic._count, 0, 0, null, gameObject, "OnCloseRewardViewer"));
        }
    }

    /// <summary>
    /// Each viewer close shows the next reward. For three rewards this runs viewer, viewer, viewer,
    /// then CheckRankingSeason.
    /// </summary>
    private void OnCloseRewardViewer()
    {
        if (_rewardDataList.Count > 0)
        {
            CreateViewer(_rewardDataList[0]);
        }
        else
        {
            CheckRankingSeason();
        }
    }
}
