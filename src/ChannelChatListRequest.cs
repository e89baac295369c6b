/*
 * Builds a ChannelChatItem of user id and text for each chat_list entry, keeping reply order, and
 * passes the whole list to ChannelManager in one call.
 */
using System.Collections.Generic;

/// <summary>
/// Asks the server for the channel's messages, oldest first, and hands them to ChannelManager.
/// </summary>
public class ChannelChatListRequest : WebRequestBasic
{
    public ChannelChatListRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("channelChatList", _onDelegate)
    {
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result == 0)
        {
            List<ChannelChatItem> _list = new List<ChannelChatItem>();
            JSONObject _chatList = _json.GetField("chat_list");
            // With a missing chat_list, success still hands ChannelManager an empty list. A failed
            // result hands it nothing.
            if (_chatList != null)
            {
                foreach (JSONObject _chat in _chatList.list)
                {
                    _list.Add(new ChannelChatItem(GetJsonToString(_chat, "user_id"), GetJsonToString(_chat, "text")));
                }
            }
            ChannelManager.instance.SetChatList(_list);
        }
        return RequestComplete(_result);
    }
}
