/*
 * Drives the spinoff story-talk book screen. SelectWindow opens the chapter group list, which
 * reports its first chapter back through GroupGridInitComplete so the talk item grid is filled for
 * that chapter. Picking a chapter arrives as SelectData and refills the item grid. Picking a talk
 * arrives as OnSelectItem, which plays either a large talk after a fade or a battle script window.
 * Child lists reach this object only by SendMessage, so the method names here must match the
 * message strings they send. The chapter-and-talk clip marker lives in user data and is saved when
 * this object is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Row data for one spinoff chapter in the group list; _index is what the saved clip and the
/// current selection are matched against.
/// </summary>
public class SpinoffStroyTalkBookUIInfo
{
    public int _index;
    public string _chapterName;         // 챕터 이름
    public CampaignSpinoffChapterBasic _basic;

    public SpinoffStroyTalkBookUIInfo(CampaignSpinoffChapterBasic _basic)
    {
        this._basic = _basic;

        _index = _basic._index;

        // Limited chapters show their type text on a first line with the chapter name below it;
        // other chapters show the name alone.
        if (_basic._type == (int)CampaignSpinoffType.CSOT_LIMITED)
            _chapterName = string.Format("{0}\n{1}", CampaignSpinoffModeData.GetSpinoffTypeText(_basic._type), _basic._chapterName);
        else
            _chapterName = _basic._chapterName;
    }
}

public class SpinoffStoryTalkBookContain : MonoBehaviour
{
    public GameObject _objectGroupGridPanel;
    public GameObject _objectGroupGridList;
    public GameObject _objectStoryTalkItemGridPanel;
    public GameObject _objectStoryTalkItemGridList;

    public GameObject _objectLargeTalkWindow;
    public GameObject _objectBattleScriptWindow;

    /// <summary>
    /// Kept between OnSelectItem and OnCompleteFadeIn, because the fade callback takes no
    /// arguments.
    /// </summary>
    List<StoryTalkDataBasic> _talkDataList;

    void Awake() 
    {
        if (FindObjectManager.instance != null) 
        {
            _objectLargeTalkWindow = FindObjectManager.instance.GetObject("LargeTalkWindow - Modal");
            _objectBattleScriptWindow = FindObjectManager.instance.GetObject("BattleScriptWindow - Modal");
        }
    }

    void OnDisable()
    {
        // When this check returns true, the clip is not saved and the panels are not hidden.
        if (LoadingManager.IsNotChangeLevel())
            return;

        UserDataManager.UserData.SaveStoryTalkBookSpinoffClip();

        _objectGroupGridPanel.SetActive(false);
        _objectStoryTalkItemGridPanel.SetActive(false);
    }

    void SelectWindow()
    {
        _objectGroupGridPanel.SetActive(true);
        _objectGroupGridList.SetActive(true);
        _objectGroupGridList.SendMessage("SetOwnerWindow", this.gameObject);
        _objectGroupGridList.SendMessage("InitializeGroupList");
    }

    void GroupGridInitComplete(SpinoffStroyTalkBookUIInfo _data)
    {
        _objectStoryTalkItemGridPanel.SetActive(true);
        _objectStoryTalkItemGridList.SendMessage("InitializeInventory", _data);
        _objectStoryTalkItemGridList.SendMessage("SetOwnerWindow", this.gameObject);
    }

    void UnSelectWindow()
    {
        _objectGroupGridPanel.SetActive(false);
        _objectStoryTalkItemGridPanel.SetActive(false);
    }

    void SelectData(SpinoffStroyTalkBookUIInfo _stroyTalkBookInfo)
    {
        _objectStoryTalkItemGridPanel.SetActive(true);
        _objectStoryTalkItemGridList.SendMessage("InitializeInventory", _stroyTalkBookInfo);
    }

    void OnSelectItem(StoryTalkBook _talkBookData)                      // 버튼을 통한 TalkWindow 변경면 불러와서 실행시킴
    {
        if (_talkBookData._talkType == StoryTalkBookType.STBY_LARGE_TALK)        // 타입이 큰게
        {
            // The talk list is stored first, and the large talk window opens only once the fade-in
            // finishes.
            _talkDataList = _talkBookData._largeTalkList;
            BlackScene.instance.SetFadeIn(OnCompleteFadeIn);
        }
        else
        {
            _objectBattleScriptWindow.SetActive(true);
            _objectBattleScriptWindow.SendMessage("SetUpBattleScript", BattleScriptData.GetBattleScriptBasicListByStep(_talkBookData._startTalkCode, _talkBookData._endTalkcCode));
            _objectBattleScriptWindow.SendMessage("SetBackGroundMapPath", _talkBookData._smallTalkBackgroundMap);
        }

        _objectGroupGridList.SendMessage("StoryTalkBookGroupUpdateItem");
    }

    void OnCompleteFadeIn()
    {
        _objectLargeTalkWindow.SetActive(true);
        _objectLargeTalkWindow.SendMessage("SetTalkValue", new LargeTalkValue(_talkDataList, null, string.Empty, true, false));
    }
}
