using UnityEngine;

/// <summary>
/// The chat window, whose own script is not in the first commit: opening it asks the server for the
/// channel's messages, which ChannelManager hands to its list.
/// </summary>
public class ChannelWindow : MonoBehaviour
{
    void OnEnable()
    {
        ChannelManager.instance.RequestChatList();
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
}
