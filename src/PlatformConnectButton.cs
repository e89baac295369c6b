/*
 * Button that links the current account to the platform type in _data. An unsupported type gets a
 * message box, and a supported one is passed to PlatformManager.Connect. For an existing account,
 * the connect user SRL and member id are stored in _data and sent in an owner data request; if
 * that request fails, the gearing window opens with local text 845. A platform login request ends
 * with a notice and an UpdateGloablState message to the parent window.
 */
using UnityEngine;

public class PlatformConnectButton : MonoBehaviour 
{
    public PlatformGearingData _data;
    public GameObject _objectParentWindow;
    
    public void OnClickPlatfomrConnectButton()
    {
        if (!PlatformManager.IsSupportPlatform(_data._type))
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData("Not Support API By Pmang", null, MsgBoxType.MSG_SHADOW_OK));
        }        
        else
        {
            PlatformManager.Connect(_data);
        }
	}

	private void AlreadyAccount(PlatformConnectCompleteData _platformConnectCompleteData)
	{
        _data.SetConnectUserSRL(_platformConnectCompleteData.GetConnectuserSRL());
        _data.SetMemberID(_platformConnectCompleteData.GetMemberId());
        WebServerModule.instance.Request(new OwnerOtherDataRequest(_data, OnOwnerOtherDataRequestException));
    }

    private void OnOwnerOtherDataRequestException()
    {
        GameUtil.Log("OnOwnerOtherDataRequestException DB Reset? ");
        _data.SetAlreadyAccountInfo(LocalTextData.GetLocalText(845));
        _data._objectGearingWindow.SetActive(true);
        _data._objectGearingWindow.SendMessage("SetGearingInfo", _data);
    }

    private void OnRequestPlatformLogin()
    {
		WebServerModule.instance.Request(new PlatformLoginRequest(gameObject, OnCompleteDataBaseByRegister));
    }

    private void OnCompleteDataBaseByRegister()
    {
        if (FindObjectManager.instance)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1316), null, MsgBoxType.MSG_BASE));
        }

        if (_objectParentWindow != null)
        {
            _objectParentWindow.SendMessage("UpdateGloablState");
        }
    }
}
