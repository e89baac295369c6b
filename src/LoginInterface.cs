/*
 * Runs the start of the login flow: on Start it hides the permission window and requests the game
 * version. Version handling compares the server version with Application.version. A different
 * first or second part forces an update window, a higher third part offers one, and full
 * maintenance shows an announce box; otherwise the IP list is requested, the platform is
 * initialized and network polling starts. _msgType records which prompt is showing, and OnMsgOk
 * and OnMsgX branch on it to quit, open the store link, reload or continue. Permission handlers
 * show a notice window whose close action is a method name on this component.
 */
using UnityEngine;
using System.Collections;

public class LoginInterface : MonoBehaviour
{
    private enum MsgType : int
	{
		MT_NETWORK_ERROR = 0,
		MT_MAJOR_UPDATE = 1,
		MT_REVISION_UPDATE = 2,
		MT_MAINTENANCE = 3,
        MT_LOGIN_EXCEPTION = 4,
        MT_LOGIN_UNREGSTATUS = 5,
        MT_LOGIN_UNREGSTATUS_EXCEPTION = 6,
	}

    public GameObject _objectGuestWarningWindow = null;
    public GameObject _objectAppVersionWarningWindow = null;
    public GameObject _objectRequestPermissionWindow = null;    
    public GameObject _objectFaceBookLoginButton = null;
    public GameObject _objectGoogleLoginButton = null;
    public GameObject _objectGameCenterLoginButton = null;
    public GameObject _objectGuestLoginButton = null;

    // 외부 앱 권한 요청 창
    public GameObject _objectAppPermissionNotiWindow = null;

    /// <summary>
    /// Starts as MT_REVISION_UPDATE, so an OK or X that arrives before any prompt sets it is
    /// handled as the revision update case.
    /// </summary>
    private MsgType _msgType = MsgType.MT_REVISION_UPDATE;
    
    private void Start()
    {
        CheckGameVersion();

        if (BrowndustPluginManager.Instance)
        {
            // PlatformInit을 하기 전에, Init이 끝났음을 알려준다.
            BrowndustPluginManager.Instance.ApplicationInit();
        }
    }

    // 외부 앱 권한 요청 성공 함수
    private void OnCompleteAndroidPermissionNoti()
    {
        // The permission version is saved only when the plugin manager does not yet report
        // permission. The check itself runs one frame later through the coroutine.
        if (!BrowndustPluginManager.Instance.IsAppPermission())
            BrowndustPluginManager.Instance.SaveAndroidAppPermissionVer();

        StartCoroutine("OnCompleteAndroidPermissionNotiProcess");
    }

    private IEnumerator OnCompleteAndroidPermissionNotiProcess()
    {
        yield return null;
        BrowndustPluginManager.Instance.OnCheckPermission();
    }

    private void CheckGameVersion()
    {
        // The permission window must start hidden, because SetAppPermissionNoti returns early
        // while it is active.
        _objectRequestPermissionWindow.SetActive(false);
        WebServerModule.instance.Request(new SelectVersionRequest(gameObject));
    }

    /// <summary>
    /// Both failure handlers show the permission notice first and pass, as its close action, a
    /// method that opens the permission window in request or quit form.
    /// </summary>
    private void OnRequestFailPermission()
    {
        SetAppPermissionNoti("OnRequestFailPermissionWindow");
    }

    private void OnRequestRejectPermission()
    {
        SetAppPermissionNoti("OnRequestRejectPermissionWindow");
    }

    private void OnCompleteVersion()
	{
        // Full maintenance shows the announce text for the current language with one OK button and
        // stops here; OnMsgOk then quits.
        if(MaintenanceElement.ME_ALL_MAINTENANCE == MaintenanceManager.Element)
		{
			_msgType = MsgType.MT_MAINTENANCE;
			if(FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(MaintenanceManager.GetAnnounce((int)GameSettingManager.GameSettingData.GetLanguegeType()), gameObject, MsgBoxType.MSG_SHADOW_OK, 0, MsgCommandType.MCT_OK));
			}
            return;
		}
        else if(MaintenanceElement.ME_NONE == MaintenanceManager.Element)
        {
            // Versions are compared only when there is no maintenance element; any other element
            // goes straight to the IP list request. Both strings need at least three dot-separated
            // parts and a numeric third part, or indexing or int.Parse throws.
            if (MaintenanceManager.ServerVersion != Application.version)
            {
                string[] split_base = Application.version.Split('.');
                string[] split_target = MaintenanceManager.ServerVersion.Split('.');

                // 메이저
                if (split_target[0] != split_base[0] ||
                    split_target[1] != split_base[1])
                {
                    _msgType = MsgType.MT_MAJOR_UPDATE;
                    _objectAppVersionWarningWindow.SetActive(true);
                    _objectAppVersionWarningWindow.SendMessage("SetWarningType", AppVersionWarningType.AVWT_MAJOR_UPDATE);
                    return;
                }
                // 리비전
                else if (int.Parse(split_target[2]) > int.Parse(split_base[2]))
                {
                    _msgType = MsgType.MT_REVISION_UPDATE;
                    _objectAppVersionWarningWindow.SetActive(true);
                    _objectAppVersionWarningWindow.SendMessage("SetWarningType", AppVersionWarningType.AVWT_REVISION_UPDATE);
                    return;
                }
            }
        }
        // Reached when no maintenance or update prompt was shown.
        IpListRequest();
	}

    private void IpListRequest()
    {
        // The reply is handled by OnCompleteIpListRequest, passed in as the callback.
        WebServerModule.instance.Request(new SelectIpListRequest(OnCompleteIpListRequest));
    }
    
    private void OnCompleteIpListRequest()
    {
        PlatformManager.InitPlatform();
        StartCoroutine("CheckNetworkStatus");
    }

    private IEnumerator CheckNetworkStatus()
    {
        // Polling starts 3 seconds after platform init and repeats every second. A zero status is
        // only logged, and the first exception ends the loop for good.
        yield return new WaitForSeconds(3.0f);

        while (true)
        {
            try
            {
                if (PlatformManager.CheckNetworkStatus() == 0)
                {
                    GameUtil.Log(" CheckNetworkStatus : Not Network");
                }
            }
            catch (System.Exception e)
            {
                GameUtil.Log(" Try Catch CheckNetworkStatus null " + e.ToString());
                break;
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    private void SetPlatformLoginButton()
    {
        if(AppLocaleData.IsGlobal())
        {
        }
        else
        {
            _objectFaceBookLoginButton.SetActive(true);
            _objectGoogleLoginButton.SetActive(true);
            _objectGuestLoginButton.SetActive(true);
        }
    }

    /// <summary>
    /// Result code 106 gets a fixed quit message. Otherwise the response code picks the header
    /// text: local text 6 for 100, 200, 300 and 500, and 7 for 600 and any other code. The response
    /// code, message and API type follow the header. Every path shows a quit box, and _msgType
    /// makes OnMsgOk quit.
    /// </summary>
    private void GlobalLoginException(PlatformLoginFailData _data)
    {
        if (FindObjectManager.instance != null)
        {
            _msgType = MsgType.MT_LOGIN_EXCEPTION;

            {
                if (_data._result_code == "106")
                {
                    FindObjectManager.instance.SetMessageBox(new MessageBoxData(AppPatchTextData.GetLocalText(165), gameObject, MsgBoxType.MSG_QUIT));
                }
                else
                {
                    string _final;
                    switch (_data._response_code)
                    {
                        case "600":
                            _final = string.Format(AppPatchTextData.GetLocalText(7)
                                                    + "\n PMANG ERR\n {2} CODE : {0} MSG : {1}", _data._response_code, _data._result_msg, _data._apiTypeMsg);
                            break;

                        case "100":
                        case "200":
                        case "300":
                        case "500":
                            _final = string.Format(AppPatchTextData.GetLocalText(6)
                                                    + "\n PMANG ERR\n {2} CODE : {0} MSG : {1}", _data._response_code, _data._result_msg, _data._apiTypeMsg);
                            break;
                        default:
                            _final = string.Format(AppPatchTextData.GetLocalText(7)
                                                    + "\n PMANG ERR\n {2} CODE : {0} MSG : {1}", _data._response_code, _data._result_msg, _data._apiTypeMsg);
                            break;
                    }

                    FindObjectManager.instance.SetMessageBox(new MessageBoxData(_final, gameObject, MsgBoxType.MSG_QUIT));
                }
            }
        }
    }

    private void LoginInterFaceException(string _errorMasage)
    {
        if (FindObjectManager.instance != null)
        {
            _msgType = MsgType.MT_LOGIN_EXCEPTION;

            FindObjectManager.instance.SetMessageBox(new MessageBoxData(_errorMasage, gameObject, MsgBoxType.MSG_QUIT));
        }
    }

    private void UserUnregStatusCancel()
    {
        if (FindObjectManager.instance != null)
        {
            _msgType = MsgType.MT_LOGIN_UNREGSTATUS;
            // Yes/no box with its own button labels. Because _msgType is MT_LOGIN_UNREGSTATUS, OK
            // cancels the leave status and X quits.
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(AppPatchTextData.GetLocalText(28), gameObject, MsgBoxType.MSG_YESNO, 0, MsgCommandType.MCT_X, AppPatchTextData.GetLocalText(29),AppPatchTextData.GetLocalText(33)));
        }
    }

    private void UnregStatusCancelException(string msg)
    {
        if (FindObjectManager.instance != null)
        {
            _msgType = MsgType.MT_LOGIN_UNREGSTATUS_EXCEPTION;
            FindObjectManager.instance.SetMessageBox(new MessageBoxData("OnRequestPPServerApiLeaveCancel : " + msg , gameObject , MsgBoxType.MSG_QUIT));
        }
    }

    /// <summary>
    /// A network error reloads the title scene. An update prompt opens the store link when one
    /// exists; otherwise a major update quits and a revision update continues to the IP list.
    /// Maintenance and login exceptions quit.
    /// </summary>
    private void OnMsgOk()
	{
        if (_msgType == MsgType.MT_NETWORK_ERROR)
        {
            LoadingManager.LoadLevelDirect((int)ESceneIndex.GAME_TITLE, string.Empty);
        }
        else if (_msgType == MsgType.MT_MAJOR_UPDATE)
        {
            // 스토어로 링크 접속시켜줌.
            if (!string.IsNullOrEmpty(MaintenanceManager.DownloadURL))
                Application.OpenURL(MaintenanceManager.DownloadURL);
            else
                ApplicationQuit();
        }
        else if (_msgType == MsgType.MT_REVISION_UPDATE)
        {
            // 스토어로 링크 접속시켜줌.
            if (!string.IsNullOrEmpty(MaintenanceManager.DownloadURL))
                Application.OpenURL(MaintenanceManager.DownloadURL);
            else
                IpListRequest();
        }
        else if (_msgType == MsgType.MT_MAINTENANCE)
        {
            ApplicationQuit();
        }
        else if (_msgType == MsgType.MT_LOGIN_EXCEPTION || _msgType == MsgType.MT_LOGIN_UNREGSTATUS_EXCEPTION)
        {
            ApplicationQuit();
        }
        else if (_msgType == MsgType.MT_LOGIN_UNREGSTATUS)
        {
            PlatformManager.UpdateLeaveStatusCancel();
        }
        else
        {
            IpListRequest();
        }
	}

	private void OnMsgX()
	{
        // For a revision update, X continues login without updating and closes the version window.
        if (_msgType == MsgType.MT_MAJOR_UPDATE)
        {
            ApplicationQuit();
        }

        if (_msgType == MsgType.MT_REVISION_UPDATE)
        {
            IpListRequest();
            _objectAppVersionWarningWindow.SetActive(false);
        }
        else if (_msgType == MsgType.MT_LOGIN_UNREGSTATUS)
        {
            ApplicationQuit();
        }
	}

    // 외부 앱 퍼미션 noti 창 set
    private void SetAppPermissionNoti(string _closeFuc)
    {
        // Skips the notice while the permission request window is showing, so the two never open
        // together.
        if (_objectRequestPermissionWindow.activeSelf)
            return;

        _objectAppPermissionNotiWindow.SetActive(true);
        _objectAppPermissionNotiWindow.SendMessage("SetEventTrigger", gameObject);
        _objectAppPermissionNotiWindow.SendMessage("SetPermissionNotiMessage");
        // _closeFuc is passed on as a method name. Every value passed to it names a method of this
        // component.
        _objectAppPermissionNotiWindow.SendMessage("SetCloseFunc", _closeFuc);
    }

    private void AppPermissionNoti()
    {
        // If permission is already granted, no notice is shown and the completion handler runs at
        // once.
        if (BrowndustPluginManager.Instance.IsAppPermission())
        {
            OnCompleteAndroidPermissionNoti();
            return;
        }

        SetAppPermissionNoti("OnCompleteAndroidPermissionNoti");
    }
        
    private void OnRequestFailPermissionWindow()
    {
        _objectRequestPermissionWindow.SetActive(true);
        _objectRequestPermissionWindow.SendMessage("SetRequestWindow");
    }

    private void OnRequestRejectPermissionWindow()
    {
        _objectRequestPermissionWindow.SetActive(true);
        _objectRequestPermissionWindow.SendMessage("SetApplicationQuitWindow");
    }

    private void ApplicationQuit()
    {
        Application.Quit();
    }
}
