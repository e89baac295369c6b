using UnityEngine;

/// <summary>
/// Notice window about Android permissions that can call back a chosen object when it closes. A
/// caller sets the target with SetEventTrigger and the method name with SetCloseFunc; OnClose then
/// sends that name to the target before hiding.
/// </summary>
public class AndroidPermissionNotiWindow : MonoBehaviour {

    public GameObject _objectSTORAGE;
    public GameObject _objectACCOUNT;
    public GameObject _objectAUDIO;

    public UILabel _storygeTitle;
    public UILabel _storygeText;
     public UILabel _addressBookTitle;
    public UILabel _addressBookText;
    public UILabel _cameraTitle;
    public UILabel _cameraText;

    // 퍼미션 격리를 했을 경우 팝업창을 띄운 이후, 
    // 특정 함수로 다시 돌아와서 Destory를 호출할하도록 함
    private GameObject _objectEventTrigger = null;
    private string _onCloseFunc = string.Empty;

    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;   
    }

    void SetCloseFunc(string _func)
    {
        _onCloseFunc = _func;
    }

    public void OnClose()
    {
        // Without a trigger object set, closing only hides the window.
        if (_objectEventTrigger == null)
        {
            gameObject.SetActive(false);
            return;
        }

        // The callback is skipped when the target is inactive or no method name is set, but the
        // window still hides.
        if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy && string.IsNullOrEmpty(_onCloseFunc) == false)
            _objectEventTrigger.SendMessage(_onCloseFunc);

        gameObject.SetActive(false);
    }

    void SetPermissionNotiMessage()
    {
        // Only the storage labels get text here; the other labels keep whatever they already show.
        _storygeTitle.text = AppPatchTextData.GetLocalText( 115 );
        _storygeText.text = AppPatchTextData.GetLocalText( 116 );
    }

}
