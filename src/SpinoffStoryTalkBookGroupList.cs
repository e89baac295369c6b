/*
 * Builds and shows the list of spinoff chapters that have any story talk. InitializeGroupList
 * fills _createList, picks the first chapter as the selection, tells the owner window through
 * GroupGridInitComplete and sets the UIWrapContent range. OnInitializeItem then fills each pooled
 * button from the list. A button click comes back as SelectGroupItem, which stores the new
 * selection, redraws every visible button so only that chapter is highlighted, and sends
 * SelectData to the owner. StoryTalkBookGroupUpdateItem only redraws, which refreshes the clip
 * markers after a talk is chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpinoffStoryTalkBookGroupList : MonoBehaviour
{
    public GameObject _objectPanel;
    public GameObject _ownerWindow;

    UIWrapContent _uiWrapContent;

    SpinoffStroyTalkBookUIInfo _data;
    /// <summary>
    /// Ten pooled buttons are created hidden; OnInitializeItem activates the ones that map to a
    /// chapter.
    /// </summary>
    int _maxGridItem = 10;
    List<SpinoffStroyTalkBookUIInfo> _createList = new List<SpinoffStroyTalkBookUIInfo>();

    void Awake()
    {
        _uiWrapContent = this.gameObject.GetComponent<UIWrapContent>();
        _uiWrapContent.onInitializeItem = OnInitializeItem;

        Transform trans = this.transform;
        for (int i = 0; i < _maxGridItem; ++i)
        {
            GameObject _objectItem = Instantiate(Resources.Load("Prefabs/StoryTalkBookGUI/SpinoffStoryTalkBookGroupGridItem", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
            Transform item = _objectItem.transform;
            item.parent = trans;
            item.localScale = Vector3.one;
            item.localPosition = Vector3.zero;
            _objectItem.SetActive(false);
        }
    }

    void SetOwnerWindow(GameObject contain)
    {
        _ownerWindow = contain;
    }
    
    void InitializeGroupList()
    {
        // The chapter list is built only on the first call. Later calls reuse it but still reset
        // the selection to the first chapter.
        if (_createList.Count == 0) 
        {
            List<CampaignSpinoffChapterBasic> chapterBasicList = CampaignSpinoffModeData.GetChapterBasicList();
            int chapterBasicCount = chapterBasicList.Count;
            for (int i = 0; i < chapterBasicCount; i++)
            {
                List<CampaignSpinoffBattleBasic> spinoffBattleBasicLIst = chapterBasicList[i]._campaignModeBattleList;
                int spinoffBattleBasicCount = spinoffBattleBasicLIst.Count;
                for (int number = 0; number < spinoffBattleBasicCount; number++)
                {
                    // A chapter is added at its first battle that has a script step, a win script
                    // step, or story data holding start or end talks. The break then stops further
                    // checks, so each chapter is added once.
                    if (spinoffBattleBasicLIst[number]._scriptStartStep != 0 || spinoffBattleBasicLIst[number]._winScriptStartStep != 0)
                    {
                        _createList.Add(new SpinoffStroyTalkBookUIInfo(chapterBasicList[i]));
                        break;
                    }

                    else if (spinoffBattleBasicLIst[number]._storyDataListCode != 0) 
                    {
                        StoryDataBasic dataBasic = StoryData.GetStoryDataBasicByCode(spinoffBattleBasicLIst[number]._storyDataListCode);

                        if (dataBasic != null)
                        {
                            if (dataBasic.GetStartTalkList().Count != 0 || dataBasic.GetEndTalkList().Count != 0)
                            {
                                _createList.Add(new SpinoffStroyTalkBookUIInfo(chapterBasicList[i]));
                                break;
                            }
                        }
                    }
                }
            }
        }

        if (_createList.Count > 0)
        {
            _data = _createList[0];
            _ownerWindow.SendMessage("GroupGridInitComplete", _data);
        }
        
        _uiWrapContent.minIndex = -(_createList.Count - 1);
        _uiWrapContent.maxIndex = 0;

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

    void OnInitializeItem(GameObject _objectGrid, int _wrapIndex, int _realIndex)
    {
        if (this.gameObject.activeInHierarchy == false)
            return;

        if (_createList.Count == 0)
            return;

        int _listIndex = System.Math.Abs(_realIndex);
        int count = _createList.Count;

        if( _listIndex < count )
        {
            _objectGrid.SetActive(true);
            // SetGroupBasic resets the button to its normal look before OnSelectData applies the
            // selected look; this order keeps the highlight on the chosen chapter.
            _objectGrid.SendMessage("SetEventTrigger", this.gameObject);
            _objectGrid.SendMessage("SetGroupBasic", _createList[_listIndex]);
            _objectGrid.SendMessage("OnSelectData", _data);
        }
        else
        {
            _objectGrid.SetActive(false);
        }
    }

    void SelectGroupItem(SpinoffStroyTalkBookUIInfo _stroyTalkBookInfo) 
    {
        _data = _stroyTalkBookInfo;
        // Redrawing all items re-sends OnSelectData with the new _data, which moves the highlight.
        _uiWrapContent.UpdateAllItem();
        _ownerWindow.SetActive(true);
        _ownerWindow.SendMessage("SelectData", _data);
    }

    void StoryTalkBookGroupUpdateItem()
    {
        _uiWrapContent.UpdateAllItem();
    }
}
