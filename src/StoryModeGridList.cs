/*
 * Lays out the story book entries in rows of four. SetStoryBookList reads the book list and sets
 * how many rows UIWrapContent may scroll through. OnInitializeItem then fills each pooled row's
 * slots with consecutive books and clears the slots past the end. Each filled slot gets the owner
 * window as its trigger, so clicks on a book reach the owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryModeGridList : MonoBehaviour
{
    public GameObject _objectPanel;
    public GameObject _ownerWindow;
    List<StoryBookBasic> _storyBookBasicsLIst;

    UIWrapContent _uiWrapContent;
    int _maxGridItem = 5;   // 여백이 있는 경우가 있어서 최대 4개시 5개로
    int _itemInMaxItem = 4;//한줄에 들어갈 아이템 수

	void Awake()
    {
        _uiWrapContent = this.gameObject.GetComponent<UIWrapContent>();
        _uiWrapContent.onInitializeItem = OnInitializeItem;

        Transform trans = this.transform;
        for (int i = 0; i < _maxGridItem; ++i)
        {
            // Five rows are pooled and start hidden until OnInitializeItem shows the ones that
            // hold a book.
            GameObject _objectItem = Instantiate(Resources.Load("Prefabs/StoryMode/StoryModeItemx4", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
            Transform item = _objectItem.transform;
            _objectItem.SetActive(false);
            item.parent = trans;
            item.localScale = Vector3.one;
            item.localPosition = Vector3.zero;
        }
    }

    void SetStoryBookList()
    {
        _storyBookBasicsLIst = StoryBookData.GetStoryBookBasicList();
        int storyBookListCount = 0;
        if (_storyBookBasicsLIst != null)
            storyBookListCount = _storyBookBasicsLIst.Count;

        // Gives the last row index, keeping room for one slot beyond the list. For example, 9
        // books give (9+1+3)/4-1 = 2, so rows 0 to 2, and 8 books also give 2. The Max below
        // always allows at least rows 0 and 1.
        int legnth = (storyBookListCount + 1 + (_itemInMaxItem - 1)) / _itemInMaxItem - 1;

        int minIndex = 1;//가장 첨 처음 위치 시작 인덱스
        _uiWrapContent.minIndex = -Mathf.Max(minIndex, legnth);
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

        //방어
        if (_storyBookBasicsLIst == null) return;
        if (_storyBookBasicsLIst.Count == 0) return;

        // The row stays hidden unless at least one of its slots maps to a book; for example, row 2
        // covers books 8 to 11.
        _objectGrid.SetActive(false);

        int _itemCount = _storyBookBasicsLIst.Count;
        int basicInit = System.Math.Abs(_realIndex) * _itemInMaxItem;
        GridItemListOut gridItemListOut = GameUtil.GetSafeComponent<GridItemListOut>(_objectGrid);

        for (int i = 0; i < gridItemListOut.GetCount(); ++i)
        {
            GameObject objectItem = gridItemListOut.GetItem(i);

            if (objectItem == null) continue;

            objectItem.SetActive(true);

            if (basicInit < _itemCount)
            {
                _objectGrid.SetActive(true);
                objectItem.SendMessage("SetObjectTrigger", _ownerWindow);
                objectItem.SendMessage("SetItemData", _storyBookBasicsLIst[basicInit]);

            }
            else
            {
                // Empty slots are cleared only when an earlier slot in the same row has already
                // turned the row on.
                if (_objectGrid.activeInHierarchy == true)
                {
                    objectItem.SendMessage("SetObjectDisable");
                }
            }
            basicInit++;
        }
    }
}
