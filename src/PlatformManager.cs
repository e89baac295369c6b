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
        Dictionary<string, object> _member = KeepAccount(_loginType, _msg);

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

    private static Dictionary<string, string> _priceInfoDictionary = new Dictionary<string, string>();

    /// <summary>
    /// The accounts that the platform links on this device: Google and Facebook.
    /// </summary>
    public static bool IsSupportPlatform(PlatformLoginType _type)
    {
        return _type == PlatformLoginType.GOOGLE || _type == PlatformLoginType.FACEBOOK;
    }

    /// <summary>
    /// Links the signed-in member to the account (the Korean build's settings). The button hears
    /// OnRequestPlatformLogin when it is linked, AlreadyAccount with the member id when the account
    /// is kept for another member, or GearingFail.
    /// </summary>
    public static void PlatformGearingBySNS(PlatformGearingData _data)
    {
        PPPlugController.Instance.Link(_data.GetProvider(), new PPEventHandler(
            (string _msg) => OnLinkSuccess(_data._type, _data._objectTarget, _msg),
            (string _msg) =>
            {
                Dictionary<string, object> _value = JSON.FromJson<Dictionary<string, object>>(_msg)["value"] as Dictionary<string, object>;
                object _memberId = null;
                if (PPPlugController.AlreadyLinkedCode.Equals(_value["result_code"]) && PlatformClassData.GetParameter("member_id", _value, ref _memberId))
                    _data._objectTarget.SendMessage("AlreadyAccount", _memberId.ToString());
                else
                    _data._objectTarget.SendMessage("GearingFail");
            }));
    }

    /// <summary>
    /// Connects the account to the signed-in member (the global build's settings). The button hears
    /// OnRequestPlatformLogin, or AlreadyAccount with the reply when the account belongs to another
    /// member.
    /// </summary>
    public static void Connect(PlatformGearingData _data)
    {
        PPPlugController.Instance.Connect(_data.GetProvider(), new PPEventHandler(
            (string _msg) =>
            {
                PlatformConnectCompleteData _complete = new PlatformConnectCompleteData(_msg);
                if (_complete.GetConflictYN() == "Y")
                    _data._objectTarget.SendMessage("AlreadyAccount", _complete);
                else
                    OnLinkSuccess(_data._type, _data._objectTarget, _msg);
            },
            (string _msg) => OnLinkFail(new PlatformConnectFailData(_msg))));
    }

    /// <summary>
    /// The user chose the member that the account is kept for: this device signs in with it.
    /// </summary>
    public static void ConnectByChoice(GameObject _object, string _provider, string _connectUserSRL)
    {
        PPPlugController.Instance.ConnectByChoice(_provider, _connectUserSRL, new PPEventHandler(
            (string _msg) => OnLinkSuccess((PlatformLoginType)System.Enum.Parse(typeof(PlatformLoginType), _provider, true), _object, _msg),
            (string _msg) => OnLinkFail(new PlatformConnectFailData(_msg))));
    }

    /// <summary>
    /// Settles a pending link: the signed-in member keeps the account, or this device signs in with
    /// the member that the account is kept for.
    /// </summary>
    public static void OnLoginByMemberChoice(GameObject _object, bool _isCurrentMember)
    {
        PPPlugController.Instance.LoginByMemberChoice(_isCurrentMember, new PPEventHandler(
            (string _msg) => OnLinkSuccess((PlatformLoginType)UserDataManager.UserData.GetPlatformLoginType(), _object, _msg),
            (string _msg) => _object.SendMessage("LoginFail", _msg, SendMessageOptions.DontRequireReceiver)));
    }

    public static void OnCancleAccoutGearing()
    {
        PPPlugController.Instance.CancelLink();
    }

    /// <summary>
    /// Keeps the linked account's token and member id, then tells the object to log in again.
    /// </summary>
    static void OnLinkSuccess(PlatformLoginType _type, GameObject _object, string _msg)
    {
        KeepAccount(_type, _msg);
        _object.SendMessage("OnRequestPlatformLogin");
    }

    /// <summary>
    /// Keeps the signed-in account's type, token and member id from the platform's answer; gives
    /// the answer's member.
    /// </summary>
    static Dictionary<string, object> KeepAccount(PlatformLoginType _type, string _msg)
    {
        Dictionary<string, object> _value = JSON.FromJson<Dictionary<string, object>>(_msg)["value"] as Dictionary<string, object>;
        Dictionary<string, object> _member = _value["member"] as Dictionary<string, object>;
        UserDataManager.UserData.SetPlatformLoginData((int)_type, _value["access_token"] as string);
        UserDataManager.UserData.SetPlatformGameId(System.Convert.ToString(_member["member_id"]));
        return _member;
    }

    static void OnLinkFail(PlatformConnectFailData _fail)
    {
        if (FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(_fail.GetResultMSG() + "\n(" + _fail.GetResponseCode() + " / " + _fail.GetResultCode() + ")"));
        }
    }

    /// <summary>
    /// Keeps the store's local price text of a product.
    /// </summary>
    public static void AddPriceInfoDictionary(string _productId, string _price)
    {
        _priceInfoDictionary[_productId] = _price;
    }
}
