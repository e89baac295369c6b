using UnityEngine;

/// <summary>
/// Plays a story talk line by line. When the last line is passed, or the talk is skipped where it
/// may be, the window closes and sends the talk's end message to its target.
/// </summary>
public class LargeTalkWindow : MonoBehaviour
{
    public UILabel _labelName;
    public UILabel _labelText;

    private LargeTalkValue _talkValue = null;
    private int _talkIndex = 0;

    void SetTalkValue(LargeTalkValue _value)
    {
        _talkValue = _value;
        _talkIndex = 0;
        ShowTalk();
    }

    void ShowTalk()
    {
        if (_talkIndex >= _talkValue._talkList.Count)
        {
            EndTalk();
            return;
        }
        _labelName.text = _talkValue._talkList[_talkIndex]._name;
        _labelText.text = _talkValue._talkList[_talkIndex]._talkText;
    }

    void OnClickNext()
    {
        ++_talkIndex;
        ShowTalk();
    }

    void OnClickSkip()
    {
        if (_talkValue._isSkip)
        {
            EndTalk();
        }
    }

    void EndTalk()
    {
        gameObject.SetActive(false);
        if (_talkValue._objectTarget != null && !string.IsNullOrEmpty(_talkValue._endFunctionName))
        {
            _talkValue._objectTarget.SendMessage(_talkValue._endFunctionName);
        }
    }
}
