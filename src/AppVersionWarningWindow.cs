using UnityEngine;

/// <summary>
/// App version warning dialog that forwards OK and X choices to the login interface object.
/// SetWarningType decides the layout: the forced type shows a single large OK, and the optional
/// type shows OK and X. Closing a forced warning asks for confirmation first instead of dismissing.
/// </summary>
public class AppVersionWarningWindow : MonoBehaviour
{
    public GameObject _objectLoginInterface = null;

    public UILabel _labelText;
    public UILabel _labelBigOK;
    public UILabel _labelOK;
    public UILabel _labeX;

    public GameObject _objectBigOK;
    public GameObject _objectOK;
    public GameObject _objectX;

    AppVersionWarningType _warningType;

    private void OnClose()
    {
        if (_warningType == AppVersionWarningType.AVWT_FORCE)
        {
            // This object is passed as the message box target; its own OnMsgOk then sends OnMsgX
            // on to the login interface.
            FindObjectManager.instance.SetMessageBox(
                new MessageBoxData(
                    AppPatchTextData.GetLocalText(45), gameObject, MsgBoxType.MSG_YESNO, 0f, 
                    MsgCommandType.MCT_X, AppPatchTextData.GetLocalText(30), AppPatchTextData.GetLocalText(27), "GUI1*textbar_char1"));
        }
        else
        {
            OnClickX();
        }
    }

    void SetWarningType(AppVersionWarningType _type)
    {
        _warningType = _type;

        if (AppVersionWarningType.AVWT_FORCE == _warningType)
        {
            _objectOK.SetActive(false);
            _objectX.SetActive(false);
            _objectBigOK.SetActive(true);

            _labelText.text = AppPatchTextData.GetLocalText(25);
            string _okText = AppPatchTextData.GetLocalText(30);
            _labelOK.text = _okText;
            _labelBigOK.text = _okText;
            _labeX.text = AppPatchTextData.GetLocalText(33);

        }
        else
        {
            _objectBigOK.SetActive(false);
            _objectOK.SetActive(true);
            _objectX.SetActive(true);

            _labelText.text = AppPatchTextData.GetLocalText(26);
            _labelOK.text = AppPatchTextData.GetLocalText(30);
            _labeX.text = AppPatchTextData.GetLocalText(32);
        }


    }

    public void OnClickOk()
    {
        _objectLoginInterface.SendMessage("OnMsgOk");
    }
    public void OnClickX()
    {
        _objectLoginInterface.SendMessage("OnMsgX");
    }
    void OnMsgOk()
    {
        // Confirming the close of a forced warning is treated as the X choice.
        OnClickX();
    }
    void OnMsgX()
    {
    }
}
