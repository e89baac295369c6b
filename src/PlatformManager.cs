using System.Collections.Generic;
using PmangPlus.Unity;
using UnityEngine;

/// <summary>
/// The program's side of the platform SDK: initialisation, sign-in, and the game server login that
/// follows it. Results go to the title's LoginInterface object as messages.
/// </summary>
public static class PlatformManager
{
    public static void InitPlatform()
    {
        PPPlugController.Instance.Init(new PPEventHandler(
            (string _msg) => SendLoginInterface("AppPermissionNoti", null),
            (string _msg) => SendLoginInterface("GlobalLoginException", new PlatformLoginFailData(_msg, "Init"))));
    }

    public static int CheckNetworkStatus()
    {
        return PPPlugController.Instance.CheckNetworkStatus();
    }

    public static void Login(PlatformLoginType _loginType)
    {
        PPPlugController.Instance.Login(_loginType.ToString().ToLower(), new PPEventHandler(
            (string _msg) => OnLoginSuccess(_loginType, _msg),
            (string _msg) => SendLoginInterface("GlobalLoginException", new PlatformLoginFailData(_msg, "Login"))));
    }

    /// <summary>
    /// Keeps the account's token and member id, then asks the account to be cancelled from leaving
    /// when it is about to be deleted, or logs into the game server.
    /// </summary>
    static void OnLoginSuccess(PlatformLoginType _loginType, string _msg)
    {
        Dictionary<string, object> _dic = JSON.FromJson<Dictionary<string, object>>(_msg);
        Dictionary<string, object> _value = _dic["value"] as Dictionary<string, object>;
        Dictionary<string, object> _member = _value["member"] as Dictionary<string, object>;

        UserDataManager.UserData.SetPlatformLoginData((int)_loginType, _value["access_token"] as string);
        UserDataManager.UserData.SetPlatformGameId(((long)_member["member_id"]).ToString());

        object _leaveStatus = null;
        if (PlatformClassData.GetParameter("leave_status", _member, ref _leaveStatus) && "Y".Equals(_leaveStatus))
        {
            SendLoginInterface("UserUnregStatusCancel", null);
            return;
        }
        RequestGameLogin();
    }

    /// <summary>
    /// The player chose to keep the account that was leaving; the login goes on once the platform
    /// agrees.
    /// </summary>
    public static void UpdateLeaveStatusCancel()
    {
        PPPlugController.Instance.CancelLeave(new PPEventHandler(
            (string _msg) => RequestGameLogin(),
            (string _msg) => SendLoginInterface("UnregStatusCancelException", _msg)));
    }

    static void RequestGameLogin()
    {
        WebServerModule.instance.Request(new PlatformLoginRequest(GameObject.Find("LoginInterface"), OnCompleteGameLogin));
    }

    static void OnCompleteGameLogin()
    {
        LoadingManager.LoadLevelDirect((int)ESceneIndex.GAME_LOBBY, string.Empty);
    }

    static void SendLoginInterface(string _method, object _value)
    {
        GameObject _loginInterface = GameObject.Find("LoginInterface");
        if (_loginInterface == null)
        {
            return;
        }
        if (_value == null)
        {
            _loginInterface.SendMessage(_method);
        }
        else
        {
            _loginInterface.SendMessage(_method, _value);
        }
    }

    /// <summary>
    /// Stand-in for the statistics that go to the ELK log server: written to the log.
    /// </summary>
    public static void SendBundleCountByELK(string _bundleCount, string _totalSec)
    {
        GameUtil.Log("ELK BundleCount : " + _bundleCount + " DownLoadSec : " + _totalSec);
    }
}
