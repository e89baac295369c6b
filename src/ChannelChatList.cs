/*
 * Fills a recycled, wrapping chat list. Awake builds _maxGridItem grid items once, and
 * UIWrapContent calls OnInitializeItem to bind each item to an entry of _itemSortList. SortList
 * rebuilds that list from ChannelManager for the current tab and pads it with null entries at the
 * front. StartPosition moves the panel to the start of the list. SetTabType switches tabs, and
 * UpdateChannelChat refreshes the list after new chat.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChannelChatList : MonoBehaviour {

    public GameObject _objectPanel = null;
    public GameObject _ownerWindow = null;
    public int _maxGridItem = 20;
    public int _maxGridCharacterCount = 0;
    public int _maxGridCharacterWidth = 0;
    public UILabel _labelTextSizeCheckerID = null;
    public UILabel _labelTextSizeCheckerLinkItem = null;
    public UILabel _labelTextSizeCheckerChatText = null;

    UIPanel _uiPanel = null;
    UIWrapContent _uiWrapContent = null;
    List<ChannelChatItem> _itemSortList = new List<ChannelChatItem>();
    int _channelTabType = 0;

	void Awake() 
    {
        _uiPanel = _objectPanel.GetComponent<UIPanel>();
        _uiWrapContent = gameObject.GetComponent<UIWrapContent>();

        _uiWrapContent.onInitializeItem = OnInitializeItem;

        Transform _parentTransform = gameObject.transform;

        for (int n = 0; n < _maxGridItem; ++n)
        {
            GameObject _objectGridItem = Instantiate(Resources.Load("Prefabs/ChannelGUI/ChannelGridItem" , typeof(GameObject)) as GameObject , Vector3.zero , Quaternion.identity);
            Transform _itemTransform = _objectGridItem.transform;

            _itemTransform.parent = _parentTransform;
            _itemTransform.localScale = Vector3.one;
            // Items are stacked at n times the wrap item size.
            _itemTransform.localPosition = new Vector3(0 , n * _uiWrapContent.itemSize , 0);

            _objectGridItem.SendMessage("SetEmpty");
            _objectGridItem.SendMessage("SetEventTrigger" , _ownerWindow);
        }
    }

    void SetTabType( int _type )
    { 
        _channelTabType = _type;

        // フリックを止めて、パネルの切り替えをする.
        _objectPanel.SendMessage("ScrollMoveStop");

        SortList();
        StartPosition();
    }

    // 始点の要素の配置を行う.
    void StartPosition()
    {
        // For example, item size 40 and minIndex -19 give 40 × 20 = 800.
        float _dragInitY = _uiWrapContent.itemSize * (Mathf.Abs(_uiWrapContent.minIndex) + 1);
        _objectPanel.SendMessage("SetMovePanelLastPosition", _dragInitY);

        // グリッドの内容を更新.
        _uiWrapContent.UpdateAllItem();
    }

    void OnInitializeItem(GameObject _objectGrid , int _wrapIndex , int _realIndex)
    {
        // Callbacks are ignored while the list is inactive.
        if(false == gameObject.activeInHierarchy)
        {
            return;
        }

        _objectGrid.SetActive(true);

        int _count = _itemSortList.Count;
        // Real indexes run from minIndex up to 0, so their absolute value indexes _itemSortList;
        // null or out-of-range entries show as empty.
        int _index = Mathf.Abs(_realIndex);

        if (_index < _count)
        {
            ChannelChatItem _item = _itemSortList [_index];

            if (null == _item)
            {
                _objectGrid.SendMessage("SetEmpty");
            }
            else
            { 
                _objectGrid.SendMessage("SetChannelGridItem", _item);
            }
        }
        else
        {
            _objectGrid.SendMessage("SetEmpty");
        }
    }

    void UpdateChannelChat()
    {
        // チャットリストのソート
        SortList();

        float _dragInitY = _uiWrapContent.itemSize * (Mathf.Abs(_uiWrapContent.minIndex) + 1);
        // With the 800 example and a clip height of 300, the threshold is 300 − 760 = −460. At or
        // below it the list jumps to the start; otherwise the scroll position is kept and only the
        // items refresh.
        if (_uiPanel.clipOffset.y <= (_uiPanel.baseClipRegion.w - (_dragInitY - _uiWrapContent.itemSize)))
        {
            StartPosition();
        }
        else
        {
            _uiWrapContent.UpdateAllItem();
        }
    }

    void SortList()
    {
        // The chat texts are resized with the size-checker labels before they are copied.
        ChannelManager.instance.ResizeChatList((ChannelTabType)_channelTabType , _labelTextSizeCheckerID , _labelTextSizeCheckerLinkItem , _labelTextSizeCheckerChatText , _maxGridCharacterCount , _maxGridCharacterWidth);

        _itemSortList.Clear();

        List<ChannelChatItem> _chatList = ChannelManager.instance.GetChatList(_channelTabType);
        for (int n = 0; n < _chatList.Count; ++n)
        {
            _itemSortList.Add(_chatList[n]);
        }

        // 表示端の部分がおかしくなるので、チャットをリストしたに、空っぽのリストを追加しておく
        if (_itemSortList.Count < _maxGridItem)
        {
            // For example, 5 chats and 20 items insert 15 nulls at the front, so the chats sit at
            // indexes 15 to 19.
            for (int n = 0, max = _maxGridItem - _itemSortList.Count; n < max; ++n)
            {
                _itemSortList.Insert(0 , null);
            }
        }

        // idxをチャットサイズに振りなおし.
        _uiWrapContent.minIndex = -(_itemSortList.Count - 1);
        // With that list of 20, minIndex is -19, so real index -17 shows index 17, which is the
        // third chat.
        _uiWrapContent.maxIndex = 0;
    }
}
