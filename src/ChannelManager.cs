using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat channel. Plain stand-in for the chat service, which is not here: an alarm (a new
/// character made or grown, told to the channel) is written to the log, and the channel's messages
/// come from the game server's chat reply (RequestChatList), the newest shown in the lobby's chat
/// button and all of them in the chat window's list.
/// </summary>
public class ChannelManager
{
    private static ChannelManager _instance = null;
    private List<ChannelChatItem> _chatList = new List<ChannelChatItem>();
    private List<ChannelChatItem> _rowList = new List<ChannelChatItem>();
    private float _buttonOffTime = 0f;

    public static ChannelManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChannelManager();
            }
            return _instance;
        }
    }

    public void SendAlarm(ElementType _type, int _alarmType, uint _invenIndex)
    {
        GameUtil.Log("ChannelManager.SendAlarm " + _type + " " + _alarmType + " : " + _invenIndex);
    }

    /// <summary>
    /// A new login starts with an empty channel and the chat button on.
    /// </summary>
    public void ReGameInit()
    {
        _chatList = new List<ChannelChatItem>();
        _rowList = new List<ChannelChatItem>();
        _buttonOffTime = 0f;
    }

    /// <summary>
    /// Asks the server for the channel's messages.
    /// </summary>
    public void RequestChatList()
    {
        WebServerModule.instance.Request(new ChannelChatListRequest(null));
    }

    /// <summary>
    /// Takes the channel's messages, oldest first: the newest goes to the lobby's chat button unless
    /// the player closed it a moment ago, and an open chat list shows them all.
    /// </summary>
    public void SetChatList(List<ChannelChatItem> _list)
    {
        _chatList = _list;
        if (_chatList.Count == 0 || FindObjectManager.instance == null)
        {
            return;
        }

        GameObject _button = FindObjectManager.instance.GetObject("ChannelChatButton");
        if (_button != null && Time.realtimeSinceStartup >= _buttonOffTime)
        {
            _button.SetActive(true);
            _button.SendMessage("SetChannelGridItem", _chatList[_chatList.Count - 1]);
        }

        GameObject _chatListObject = FindObjectManager.instance.GetObject("ChannelChatList");
        if (_chatListObject != null && _chatListObject.activeInHierarchy)
        {
            _chatListObject.SendMessage("UpdateChannelChat");
        }
    }

    public List<ChannelChatItem> GetChatList(int _tabType)
    {
        return _rowList;
    }

    /// <summary>
    /// Lays the tab's messages out in rows: a message longer than _maxCount characters goes on over
    /// the next rows, which show no user id.
    /// </summary>
    public void ResizeChatList(ChannelTabType _tabType, UILabel _labelID, UILabel _labelLinkItem, UILabel _labelChatText, int _maxCount, int _maxWidth)
    {
        _rowList = new List<ChannelChatItem>();
        foreach (ChannelChatItem _item in _chatList)
        {
            string _text = _item._chatText;
            string _userId = _item._userId;
            while (_maxCount > 0 && _text.Length > _maxCount)
            {
                _rowList.Add(new ChannelChatItem(_userId, _text.Substring(0, _maxCount)));
                _text = _text.Substring(_maxCount);
                _userId = string.Empty;
            }
            _rowList.Add(new ChannelChatItem(_userId, _text));
        }
    }

    /// <summary>
    /// The chat button stays off for the given seconds.
    /// </summary>
    public void OnChannelButtonUpdateOff(float _seconds)
    {
        _buttonOffTime = Time.realtimeSinceStartup + _seconds;
    }
}
