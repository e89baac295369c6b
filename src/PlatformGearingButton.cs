/*
 * Button that starts SNS linking for the platform type in _data, or shows a message box when
 * PlatformManager does not support that type. Failure handlers only log, or show a message in
 * development builds. For an existing account, the previous member id goes into _data before an
 * owner data request. If that request fails, OnLoginByMemberChoice is called with this object and
 * true.
 */
using UnityEngine;

public class PlatformGearingButton : MonoBehaviour 
{    
    public PlatformGearingData _data;
    public GameObject _objectParentWindow;

    public void OnClickPlatfomrGearingButton()
    {
        if (!PlatformManager.IsSupportPlatform(_data._type))
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData("Not Support API By Pmang", null, MsgBoxType.MSG_SHADOW_OK));
        }
        else
        {
            PlatformManager.PlatformGearingBySNS(_data);           
        }
    }

    private void LoginFail(string _msg)
    {
        GameUtil.Log(_msg);
    }

    private void GearingFail()
    {
        if (GameUtil.IsBuildDevelop() && FindObjectManager.instance)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData("[Dev Msg] GearingFail UnKnownType : " + _data._type.ToString(), null, MsgBoxType.MSG_SHADOW_OK));
        }
    }

    /// <summary>
    /// Only the member id is stored here, not a connect user SRL as in the connect button.
    /// </summary>
    private void AlreadyAccount(string _prevSnsMemberId)
    {
        _data.SetMemberID(_prevSnsMemberId);
        WebServerModule.instance.Request(new OwnerOtherDataRequest(_data, OnOwnerOtherDataRequestException));
    }

    private void OnOwnerOtherDataRequestException()
    {
        GameUtil.Log("OnOwnerOtherDataRequestException DB Reset?");
        PlatformManager.OnLoginByMemberChoice(gameObject,true);
    }

    private void OnRequestPlatformLogin()
    {
        WebServerModule.instance.Request(new PlatformLoginRequest(gameObject, OnCompleteDataBaseByRegister));
    }

    /// <summary>
    /// Success shows local text 1316, then asks the parent window to UpdateSettingContain if one is
    /// set.
    /// </summary>
    private void OnCompleteDataBaseByRegister()
    {
        if (FindObjectManager.instance)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1316), null, MsgBoxType.MSG_BASE));
        }
        
        if (_objectParentWindow != null)
        {
            _objectParentWindow.SendMessage("UpdateSettingContain");
        }
    }
}
