/*
 * One row of the spinoff talk grid, standing for one battle. SetStoryTalkItem builds a list of up
 * to four talk entries in a fixed order and works out whether each is cleared. ButtonEnable then
 * shows one button per entry with its clip mark, and ButtonTransformSort lines the shown buttons
 * up from the right. A button click saves a chapter*stage*index clip string in user data. It then
 * sends OnSelectItem with the matching entry, followed by StoryTalkBookListUpdateItem, to the
 * event trigger object. Button i always stands for _storyTalkList[i], so the order of entries and
 * buttons must stay in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpinoffStoryTalkBookListGridItem : MonoBehaviour
{
    public GameObject _objectMapBg;
    public GameObject _objectNpcIcon;
    public UILabel _labelTitle;

    public GameObject[] _objectButtonList;

    CampaignSpinoffBattleBasic _campaignBattleBasic; 
    GameObject _objectEventTrigger;

    List<StoryTalkBook> _storyTalkList = new List<StoryTalkBook>();
    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }

    void SetStoryTalkItem(CampaignSpinoffBattleBasic _basic) 
    {
        _campaignBattleBasic = _basic;
        int buttonCount = _objectButtonList.Length;
        // chapterNumber is compared with this battle's stage number. A lower stage marks every
        // entry cleared, an equal stage asks about each talk, and a higher stage leaves the
        // entries not cleared.
        int chapterNumber = UserCampaignSpinoffManager.GetChapterNumber(_campaignBattleBasic._chapterIndex);
        int i;

        for (i = 0; i < buttonCount; i++)
        {
            _objectButtonList[i].SetActive(false);
        }

        _objectNpcIcon.SetActive(false);

        // The list is reused between battles, so it is emptied before being rebuilt.
        _storyTalkList.Clear();

        StoryDataBasic dataBasic = null;
        bool isClear = false;

        if (_campaignBattleBasic._stageNumber < chapterNumber) isClear = true;

        string backgroundMap = BackgroundMapData.GetUiMapPath(_campaignBattleBasic._battleMapIndex);

        _objectMapBg.SendMessage("ChangeSpriteByPath", backgroundMap);

        // Entries are added in this order: start large talk, battle script, win script, end large
        // talk. With all four present they get buttons 0 to 3 in that order.
        if (_campaignBattleBasic._storyDataListCode != 0)
        {
            dataBasic = StoryData.GetStoryDataBasicByCode(_campaignBattleBasic._storyDataListCode);

            if (dataBasic != null)
            {
                _objectNpcIcon.SetActive(true);
                _objectNpcIcon.SendMessage("ChangeSpriteByPath", dataBasic._ararmIconFile);

                if (dataBasic.GetStartTalkList().Count > 0)
                {
                    if (chapterNumber == _campaignBattleBasic._stageNumber)
                        isClear = UserCampaignSpinoffManager.IsLargeTalkClear(_campaignBattleBasic._chapterIndex, dataBasic._startTalkStartCode);
                    
                    // Large talks carry their talk list and zero steps; the small talks below
                    // carry start and end steps plus the background map instead.
                    _storyTalkList.Add(new StoryTalkBook(StoryTalkBookType.STBY_LARGE_TALK, dataBasic.GetStartTalkList(), 0, 0, isClear, string.Empty));
                }
            }
        }

        if (_campaignBattleBasic._scriptStartStep != 0)
        {
            if ( chapterNumber == _campaignBattleBasic._stageNumber)
                isClear = UserCampaignSpinoffManager.IsSmallTalkClear(_campaignBattleBasic._chapterIndex, _campaignBattleBasic._scriptStartStep);
        
            _storyTalkList.Add(new StoryTalkBook(StoryTalkBookType.STBY_SMALL_TALK, null, _campaignBattleBasic._scriptStartStep, _campaignBattleBasic._scriptEndStep, isClear, backgroundMap));
        }

        if (_campaignBattleBasic._winScriptStartStep != 0)
        {
            if( chapterNumber == _campaignBattleBasic._stageNumber )
                isClear = UserCampaignSpinoffManager.IsSmallTalkClear(_campaignBattleBasic._chapterIndex, _campaignBattleBasic._winScriptStartStep);

            _storyTalkList.Add(new StoryTalkBook(StoryTalkBookType.STBY_SMALL_TALK, null, _campaignBattleBasic._winScriptStartStep, _campaignBattleBasic._winScriptEndStep, isClear, backgroundMap));
        }


        // dataBasic is non-null only when the story data code was found above, so end talks are
        // added only for battles with story data.
        if (dataBasic != null && dataBasic.GetEndTalkList().Count > 0) 
        {
            if (chapterNumber == _campaignBattleBasic._stageNumber)
                isClear = UserCampaignSpinoffManager.IsLargeTalkClear(_campaignBattleBasic._chapterIndex, dataBasic._endTalkStartCode);

            _storyTalkList.Add(new StoryTalkBook(StoryTalkBookType.STBY_LARGE_TALK, dataBasic.GetEndTalkList(), 0, 0, isClear, string.Empty));
        }

        if (_storyTalkList.Count == 0) 
        {
            GameUtil.Log("_storyTalkList.Count == 0 NUll " + _campaignBattleBasic._index);
        }

        SetTitle();
        ButtonEnable();
        ButtonTransformSort();
    }
    
    void SetTitle() 
    {
        _labelTitle.text = _campaignBattleBasic._stageNumber.ToString();
    }

    void ButtonEnable()
    {

        int readCount = _storyTalkList.Count;
        int chapterIndex = 0;
        int _stageNumber = 0;
        int talkNumber = 0;

        string clipNumber = string.Empty;

        if (_campaignBattleBasic != null)
        {
            clipNumber = UserDataManager.UserData.GetStoryTalkBookSpinoffClip();

            if (string.IsNullOrEmpty(clipNumber))
            {
                UserDataManager.UserData.LoadStoryTalkBookSpinoffClip();
                clipNumber = UserDataManager.UserData.GetStoryTalkBookSpinoffClip();
            }

            if (!string.IsNullOrEmpty(clipNumber))
            {
                // Each of the three clip parts is parsed separately; a failed parse leaves that
                // value at 0.
                string[] split = clipNumber.Split('*');

                int.TryParse(split[0], out chapterIndex);
                int.TryParse(split[1], out _stageNumber);
                int.TryParse(split[2], out talkNumber);
            }
        }

        // Buttons beyond the entry count stay hidden, because SetStoryTalkItem hid every button
        // first.
        for (int i = 0; i < readCount; i++)
        {
            _objectButtonList[i].SetActive(true);
            _objectButtonList[i].SendMessage("SetUniqueIndex", i);
            _objectButtonList[i].SendMessage("SetButtonEnable", _storyTalkList[i]._isDisable);
            _objectButtonList[i].SendMessage("SetClip", SetClip(i, chapterIndex, _stageNumber, talkNumber));
        }
    }

    void ButtonTransformSort() 
    {
        int uiCount = 0;
        float buttonWidth = -(86f);

        // Walks from the last button back and places the shown buttons at x = 0, -86, -172 and so
        // on. With buttons 0 to 2 active, button 2 sits at 0 and button 0 at -172.
        for (int i = _objectButtonList.Length - 1; i > -1; i--) 
        {
            if (_objectButtonList[i].activeInHierarchy == false)
                continue;
            Transform uiBasicTalk = _objectButtonList[i].transform;
            uiBasicTalk.localPosition = new Vector3(((uiCount++) * buttonWidth), 0, 0);
        }
    }

    void OnClickStoryTalkButton(int _uIndex)
    {
        // For chapter 3, stage 5 and button 1 the saved clip is "3*5*1", which ButtonEnable and
        // the group buttons read back later.
        string _clipText = string.Format("{0}*{1}*{2}", _campaignBattleBasic._chapterIndex, _campaignBattleBasic._stageNumber, _uIndex);
        UserDataManager.UserData.SetStoryTalkBookSpinoffClip(_clipText);

        _objectEventTrigger.SendMessage("OnSelectItem", _storyTalkList[_uIndex]);
        _objectEventTrigger.SendMessage("StoryTalkBookListUpdateItem");
    }

    bool SetClip(int index, int chapterIndex, int stageNumber, int talkNumber) 
    {
        if (_campaignBattleBasic == null)
        { 
            GameUtil.Log("StoryTalkBookListGridItem SetClip _campaignBattleBasic is Null");
            return false;
        }
        if( _campaignBattleBasic._chapterIndex ==  chapterIndex && _campaignBattleBasic._stageNumber == stageNumber && index == talkNumber)
            return true;
        return false;
    }
}
