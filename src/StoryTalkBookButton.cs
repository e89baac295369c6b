using UnityEngine;

/// <summary>
/// A talk button of the talk book's stage row (its own script is not in the first commit): it takes
/// taps only for a talk that has been seen, shows the bookmark clip, and tells its row its index.
/// </summary>
public class StoryTalkBookButton : MonoBehaviour
{
    public GameObject _objectClip;

    private int _uniqueIndex = 0;

    void SetUniqueIndex(int _index)
    {
        _uniqueIndex = _index;
    }

    void SetButtonEnable(bool _isEnable)
    {
        GetComponent<Collider>().enabled = _isEnable;
        GetComponent<UILabel>().color = _isEnable ? Color.white : Color.gray;
    }

    void SetClip(bool _isClip)
    {
        _objectClip.SetActive(_isClip);
    }

    void OnClick()
    {
        transform.parent.gameObject.SendMessage("OnClickStoryTalkButton", _uniqueIndex);
    }
}
