/*
 * Asks the player to accept the patch download size. OK sends OnMsgOk to the patch manager, while
 * Cancel or OnClose quits the application.
 */
using UnityEngine;

public class AppPatchWarningBox : MonoBehaviour
{

    public GameObject _objectAppPatchManager;
    public UILabel _labelContentLength;

    void OnEnable()
    {
        // Registered with the back button manager only while visible.
        BackButtonManager.OpenWindow(gameObject);
    }

    void OnDisable()
    {
        BackButtonManager.CloseWindow(gameObject);
    }

    void OnClose()
    {
        OnClickCancle();
    }

    void SetWarningWindow(float _totalContentLength)
    {
        string _text = AppPatchTextData.GetLocalText(132);
        // Fills the template's "@" with the size in two decimals, for example 2.00.
        _text = _text.Replace("@", _totalContentLength.ToString("N2"));
        _labelContentLength.text = _text;
    }

    public void OnClickOk()
    {
        _objectAppPatchManager.SendMessage("OnMsgOk");
    }

    public void OnClickCancle()
    {
        Application.Quit();
    }
}
