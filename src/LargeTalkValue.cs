using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the large talk window plays: the talk lines, and the message that it sends to the target
/// when the talk ends. The flag says whether the talk may be skipped.
/// </summary>
public class LargeTalkValue
{
    public List<StoryTalkDataBasic> _talkList;
    public GameObject _objectTarget;
    public string _endFunctionName;
    public bool _isSkip;

    public LargeTalkValue(List<StoryTalkDataBasic> _talkList, GameObject _objectTarget, string _endFunctionName, bool _isSkip, bool _isReplay)
    {
        this._talkList = _talkList;
        this._objectTarget = _objectTarget;
        this._endFunctionName = _endFunctionName;
        this._isSkip = _isSkip;
    }
}
