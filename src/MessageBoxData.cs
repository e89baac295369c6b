using UnityEngine;

/// <summary>
/// What the message box shows, and the object that receives OnMsgOk or OnMsgX from its buttons.
/// </summary>
public class MessageBoxData
{
    public string _text;
    public GameObject _objectTrigger;
    public MsgBoxType _type;
    public float _time;
    public MsgCommandType _command;
    public string _okText;
    public string _xText;
    public string _spriteName;

    public MessageBoxData(string _text, GameObject _objectTrigger, MsgBoxType _type, float _time = 0.0f, MsgCommandType _command = MsgCommandType.MCT_NONE, string _okText = "", string _xText = "", string _spriteName = "")
    {
        this._text = _text;
        this._objectTrigger = _objectTrigger;
        this._type = _type;
        this._time = _time;
        this._command = _command;
        this._okText = _okText;
        this._xText = _xText;
        this._spriteName = _spriteName;
    }

    /// <summary>
    /// A notice with an OK button that tells nobody.
    /// </summary>
    public MessageBoxData(string _text) : this(_text, null, MsgBoxType.MSG_SHADOW_OK)
    {
    }

    /// <summary>
    /// The OK and X buttons' texts given by their LocalText indexes.
    /// </summary>
    public MessageBoxData(string _text, GameObject _objectTrigger, MsgBoxType _type, float _time, int _okTextIndex, int _xTextIndex)
        : this(_text, _objectTrigger, _type, _time, MsgCommandType.MCT_NONE, LocalTextData.GetLocalText(_okTextIndex), LocalTextData.GetLocalText(_xTextIndex))
    {
    }
}
