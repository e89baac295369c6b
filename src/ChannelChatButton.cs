/*
 * Shows one channel chat item in a pop-up bar that hides itself after _disableSeconds, and each
 * new item restarts that timer. The bar stays hidden while any object in _objectCheckActiveList is
 * active. Its close button asks ChannelManager to keep the bar off for _chatOffSeconds.
 */
using UnityEngine;
using System.Collections;

public class ChannelChatButton : MonoBehaviour {

    public GameObject _objectGridItem = null;
    public GameObject _objectChatWindow = null;
    public GameObject[] _objectCheckActiveList = null;
    public float _chatOffSeconds = 5.0f;
    public int _chatBarWidth = 0;
    public float _disableSeconds = 0.0f;

    private ChannelChatItem _channelChatItem = null;

	void OnDisable() 
    {
        StopAllCoroutines();
	}

    void SetChannelGridItem(ChannelChatItem _item)
    {
        if(CheckActiveList())
        {
            gameObject.SetActive(false);
            return;
        }

        _channelChatItem = _item;

        _objectGridItem.SendMessage("SetTextLineLimitWidth", _chatBarWidth);
        _objectGridItem.SendMessage("SetChannelGridItem", _channelChatItem);

        // Stops the running timer, so the new item gets a full _disableSeconds.
        StopAllCoroutines();
        StartCoroutine( "DisableProcess" , _disableSeconds);
    }

    IEnumerator DisableProcess(float _seconds)
    {
        yield return new WaitForSeconds(_seconds);

        gameObject.SetActive(false);
    }

	public void OnClickChatX()
	{
		ChannelManager.instance.OnChannelButtonUpdateOff( _chatOffSeconds );
		gameObject.SetActive ( false );
	}

    private bool CheckActiveList()
    {
        for (int n = 0, max = _objectCheckActiveList.Length; n < max;++n)
        {
            // Null entries in the list are skipped.
            if(null != _objectCheckActiveList[n] && true == _objectCheckActiveList[n].activeSelf)
            {
                return true;
            }
        }

        return false;
    }
}
