using UnityEngine;

/// <summary>
/// The message box window: shows a MessageBoxData and sends OnMsgOk or OnMsgX back to its trigger
/// object.
/// </summary>
public class MessageBox : MonoBehaviour
{
    public UILabel _labelText;
    public UILabel _labelOk;
    public UILabel _labelX;
    public GameObject _objectOk;
    public GameObject _objectX;
    public UISprite _spriteIcon;

    private MessageBoxData _data;
    private string _okDefaultText = null;
    private string _xDefaultText = null;

    void OnEnable()
    {
        BackButtonManager.OpenWindow(gameObject);
    }

    void OnDisable()
    {
        BackButtonManager.CloseWindow(gameObject);
    }

    void SetMessageBox(MessageBoxData _data)
    {
        this._data = _data;
        _labelText.text = _data._text;
        _objectOk.SetActive(true);
        _objectX.SetActive(_data._type == MsgBoxType.MSG_YESNO);
        // The buttons' own texts stand where the data names none.
        if (_okDefaultText == null)
        {
            _okDefaultText = _labelOk.text;
            _xDefaultText = _labelX.text;
        }
        _labelOk.text = string.IsNullOrEmpty(_data._okText) ? _okDefaultText : _data._okText;
        _labelX.text = string.IsNullOrEmpty(_data._xText) ? _xDefaultText : _data._xText;
        if (_spriteIcon != null)
            _spriteIcon.spriteName = _data._spriteName;
    }

    /// <summary>
    /// The back button presses the button that the data's command names.
    /// </summary>
    void OnClose()
    {
        if (_data._command == MsgCommandType.MCT_OK)
            OnClickOk();
        else if (_data._command == MsgCommandType.MCT_X)
            OnClickX();
    }

    public void OnClickOk()
    {
        Close("OnMsgOk");
    }

    public void OnClickX()
    {
        Close("OnMsgX");
    }

    void Close(string _message)
    {
        gameObject.SetActive(false);
        if (_data._objectTrigger != null && _data._objectTrigger.activeInHierarchy)
            _data._objectTrigger.SendMessage(_message);
    }
}
