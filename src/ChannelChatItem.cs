/// <summary>
/// One message of the chat channel: who wrote it and what.
/// </summary>
public class ChannelChatItem
{
    public string _userId;
    public string _chatText;

    public ChannelChatItem(string _userId, string _chatText)
    {
        this._userId = _userId;
        this._chatText = _chatText;
    }
}
