/*
 * One story book tile. SetItemData clears the tile, shows the thumbnail, name and an optional
 * title badge, then CheckCampaignMode decides whether to show a lock from the player's campaign
 * progress. A click opens the book by its type. Type 1 plays the start talks of a story scene,
 * type 2 sends its novel list to the trigger object as OpenWebNovel, and other types do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryModeItem : MonoBehaviour
{
    public GameObject _objectLock;
    public GameObject _objectThumb;
    public GameObject _objectNewTitle;
    public UILabel _labelName;
    StoryBookBasic _storyBookBasic;
    GameObject _objectTrigger;

    void SetObjectTrigger(GameObject _ownerWindow)
    {
        _objectTrigger = _ownerWindow;
    }

    /// <summary>
    /// The grid also calls this for slots with no book, so it clears the stored book as well as the
    /// visuals.
    /// </summary>
    void SetObjectDisable()
    {
        _objectNewTitle.SetActive(false);
        _objectLock.SetActive(false);
        _objectThumb.SetActive(false);
        _labelName.text = string.Empty;
        _storyBookBasic = null;
    }

    void SetItemData(StoryBookBasic basic)
    {        
        SetObjectDisable();
        _storyBookBasic = basic;
        if (_storyBookBasic == null)
        {
            GameUtil.Log("StoryModeItem SetItemData _storyBookBasic null");
            return; 
        }
        _objectThumb.SetActive(true);
        _objectThumb.SendMessage("ChangeSpriteByPath", _storyBookBasic._thumb);
        _labelName.text = _storyBookBasic._itemNameText;

        if (_storyBookBasic._titleCode != 0)
        {
            _objectNewTitle.SetActive(true);
            _objectNewTitle.SendMessage("SetTitleCodeObject" , StoryBookData.GetNewTitleByTitleCode(_storyBookBasic._titleCode));
        }

        CheckCampaignMode();
    }


    void CheckCampaignMode()
    {
        {
            int _openStageNumber = _storyBookBasic._openCampaignStage;
            _objectLock.SetActive(false);

            // The lock shows while the player's level 0 stage number in the checked season is at
            // or below the opening stage.
            if (UserCampaignManager.GetStageNumber(_storyBookBasic._checkSeason, (int)StageLevelValue.SLV_LEVEL0) <= _openStageNumber)
            {
                CampaignModeBattleBasic _battleBasic = CampaignModeData.Data(_storyBookBasic._checkSeason).GetCampaignBattleBasicByNumber(_openStageNumber, false);

                // If the opening stage has no battle data, the lock shows with empty text.
                if (_battleBasic == null)
                {
                    _objectLock.SetActive(true);
                    _objectLock.SendMessage("SetText", string.Empty);
                    return;
                }
                int uiChpterIndex = _battleBasic._chapterIndex;     // 현재 챕터 
                int uiStageNumber = CampaignModeData.Data(_storyBookBasic._checkSeason).GetChapterStageNumberByNumber(_openStageNumber);       //현재 챕터의 스테이지

                string lockText = LocalTextData.GetLocalText(6894);

                // For an opening stage that is the third stage of chapter 2, this gives "2-3".
                // That string replaces # in the lock text, while @ becomes the season text.
                string uiCountString = string.Format("{0}-{1}", uiChpterIndex, uiStageNumber);

                lockText = lockText.Replace("@", CampaignModeData.Data(_storyBookBasic._checkSeason).GetSeasonLocalText());
                lockText = lockText.Replace("#", uiCountString);

                _objectLock.SetActive(true);
                _objectLock.SendMessage("SetText", lockText);
            }
        }
    }

    public void OnClickStoryModeItem()
    {
        // Empty slots hold no book, so clicks on them are ignored.
        if (_storyBookBasic == null) return;

        switch (_storyBookBasic._type)
        {
            case 1:
                {
                    StoryDataBasic storyDataBasic = StoryData.GetStoryDataBasicByCode(_storyBookBasic._sceneCode);

                    if (FindObjectManager.instance != null && storyDataBasic != null) 
                        FindObjectManager.instance.OpenLargeTalkWindowByLargeTalkValue(new LargeTalkValue(storyDataBasic.GetStartTalkList(), null, string.Empty, true, false));

                    break;
                }

            case 2:
                {
                    // Nothing opens if the novel list is missing or no trigger object was set.
                    List<StoryBookNovelBasic> storyBookNovelBasicList = StoryBookNovelData.GetStoryBookNovelBasicLIst(_storyBookBasic._sceneCode);

                    if (storyBookNovelBasicList != null && _objectTrigger != null)
                    {
                        _objectTrigger.SetActive(true);
                        _objectTrigger.SendMessage("OpenWebNovel", storyBookNovelBasicList);
                    }

                    break;
                }
        }
    }
}
