/*
 * Fills the talk item grid for one spinoff chapter. InitializeInventory takes the chapter's battle
 * list, and SortList keeps only battles that have at least one talk. The UIWrapContent pool then
 * calls OnInitializeItem to hand each visible row one kept battle. Rows report button clicks back
 * here as OnSelectItem, which forwards them to the owner window given by SetOwnerWindow. After a
 * click, the row asks for StoryTalkBookListUpdateItem so every visible row redraws its clip mark.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpinoffStoryTalkBookGridListItem : MonoBehaviour
{
    public GameObject _objectPanel;
    public GameObject _ownerWindow;

    UIWrapContent _uiWrapContent;
    List<CampaignSpinoffBattleBasic> _campaignList;
    /// <summary>
    /// Six pooled rows are built in Awake, and UIWrapContent recycles them however many battles the
    /// chapter has.
    /// </summary>
    int _maxGridItem = 6;

    List<CampaignSpinoffBattleBasic> _itemSortList = new List<CampaignSpinoffBattleBasic>();

    void Awake()
    {
        _uiWrapContent = this.gameObject.GetComponent<UIWrapContent>();
        _uiWrapContent.onInitializeItem = OnInitializeItem;

        Transform trans = this.transform;
        for (int i = 0; i < _maxGridItem; ++i)
        {
            GameObject _objectItem = Instantiate(Resources.Load("Prefabs/StoryTalkBookGUI/SpinoffStoryTalkBookListGridItem", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);

            Transform item = _objectItem.transform;
            item.parent = trans;
            item.localScale = Vector3.one;
            item.localPosition = Vector3.zero;
            // Each row sends its button clicks back to this object.
            _objectItem.SendMessage("SetEventTrigger", this.gameObject);
        }
    }

    void InitializeInventory(SpinoffStroyTalkBookUIInfo _stroyTalkBookUIInfo) 
    {
        CampaignSpinoffChapterBasic basic = _stroyTalkBookUIInfo._basic;

        if (basic == null) 
        {
            GameUtil.Log("SpinoffStoryTalkBookGridListItem  :  InitializeInventory ChapterBasic is null _index = " + _stroyTalkBookUIInfo._index.ToString());
            return;
        }

        _campaignList = basic._campaignModeBattleList;

        SortList();
        StartPosition(0);
    }

    void StartPosition(int _position)
    {
        this.gameObject.SendMessage("ResetChildPositions");
        if (_objectPanel)
        {
            _objectPanel.SendMessage("Init");
            _objectPanel.SendMessage("SetMovePanel", (float)((_position) * _uiWrapContent.itemSize));
        }
    }

    void SortList() 
    { 
       _itemSortList.Clear();

       int campaignCount = _campaignList.Count;

       for (int i = 0; i < campaignCount; ++i)
       {
           int count = 0;

           // A battle is kept when its story data has start or end talks, or when it has a script
           // step or a win script step; count only needs to be above zero.
           if (_campaignList[i]._storyDataListCode != 0)
           {
               StoryDataBasic dataBasic = StoryData.GetStoryDataBasicByCode(_campaignList[i]._storyDataListCode);

               if (dataBasic != null)
               {
                   if (dataBasic.GetStartTalkList().Count > 0)
                       count++;
                   if(dataBasic.GetEndTalkList().Count > 0)
                       count++;
               }
           }

           if (_campaignList[i]._scriptStartStep != 0)
               count++;
           if (_campaignList[i]._winScriptStartStep != 0)
               count++;

           if( count > 0 )
                _itemSortList.Add(_campaignList[i]);
       }

       // Rows run from realIndex 0 down to -(n-1). With 4 kept battles minIndex is -3, and
       // OnInitializeItem maps realIndex -2 back to list entry 2 with Math.Abs.
       _uiWrapContent.minIndex = -(_itemSortList.Count - 1);
       _uiWrapContent.maxIndex = 0;
    }

    void OnInitializeItem(GameObject _objectGrid, int _wrapIndex, int _realIndex)
    {
        if (this.gameObject.activeInHierarchy == false)
            return;

        int _listIndex = System.Math.Abs(_realIndex);
        int count = _itemSortList.Count;

        if( _listIndex < count )
        {
            _objectGrid.SetActive(true);
            _objectGrid.SendMessage("SetStoryTalkItem", _itemSortList[_listIndex]);
        }
        else
        {
            _objectGrid.SetActive(false);
        }
    }

    void OnSelectItem(StoryTalkBook _basic) 
    {
        _ownerWindow.SendMessage("OnSelectItem", _basic);
    }


    void SetOwnerWindow(GameObject contain)
    {
        _ownerWindow = contain;
    }

    void StoryTalkBookListUpdateItem() 
    {
        _uiWrapContent.UpdateAllItem();
    }
}
