/*
 * Serializable login data extended with a gearing window reference and three strings: the SNS
 * member id, an account info text and the connect user SRL. Each string starts empty and is
 * changed only through its setter.
 */
using UnityEngine;

[System.Serializable]
public class PlatformGearingData : PlatformLoginData
{
    public GameObject _objectGearingWindow;

    private string _snsMemberId = string.Empty;
    private string _alreadyAccountInfo = string.Empty;
    private string _connectUserSRL = string.Empty;

    public void SetMemberID(string _id)
    {
        _snsMemberId = _id;
    }

    public void SetAlreadyAccountInfo(string _info)
    {
        _alreadyAccountInfo = _info;
    }

    public void SetConnectUserSRL(string _srl)
    {
        _connectUserSRL = _srl;
    }

    public string GetMemberID()
    {
        return _snsMemberId;
    }

    public string GetAlreadyAccountInfo()
    {
        return _alreadyAccountInfo;
    }

    public string GetConnectUserSRL()
    {
        return _connectUserSRL;
    }
}
