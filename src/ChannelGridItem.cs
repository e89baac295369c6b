using UnityEngine;

/// <summary>
/// One row of the chat: the writer's id and the message, or nothing. Its own script is not in the
/// first commit; the chat button's preview and the chat list's rows carry it.
/// </summary>
public class ChannelGridItem : MonoBehaviour
{
    public UILabel _labelText;

    GameObject _objectEventTrigger;

    void SetTextLineLimitWidth(int _width)
    {
        _labelText.width = _width;
    }

    void SetChannelGridItem(ChannelChatItem _item)
    {
        _labelText.text = string.IsNullOrEmpty(_item._userId) ? _item._chatText : _item._userId + ": " + _item._chatText;
    }

    void SetEmpty()
    {
        _labelText.text = string.Empty;
    }

    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }
}
