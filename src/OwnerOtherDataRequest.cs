using UnityEngine;

/// <summary>
/// Asks for the game data of the member that a platform account is already linked to, and opens
/// the gearing window with it beside the current account. A refusal (no such member) calls the
/// exception delegate instead.
/// </summary>
public class OwnerOtherDataRequest : WebRequestBasic
{
    private PlatformGearingData _data;
    private WebRequestBasic.RequestCompleteDelegate _onException;

    public OwnerOtherDataRequest(PlatformGearingData _data, WebRequestBasic.RequestCompleteDelegate _onException) : base("ownerOtherData")
    {
        this._data = _data;
        this._onException = _onException;
        _requestJson.AddField("platform_type", ((int)_data._type).ToString());
        _requestJson.AddField("platform_game_id", _data.GetMemberID());
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result != 0)
        {
            if (_onException != null)
                _onException();
            return _result;
        }

        string _info = LocalTextData.GetLocalText(844);
        _info = _info.Replace("{0}", GetJsonToString(_json, "user_id"));
        _info = _info.Replace("{1}", GetJsonToString(_json, "user_level"));
        _info = _info.Replace("{2}", LocalTextData.GetLocalText(1121));
        _info = _info.Replace("{3}", LocalTextData.GetLocalText(2233));
        _info = _info.Replace("{4}", GetJsonToString(_json, "jewelry"));
        _data.SetAlreadyAccountInfo(_info);
        _data._objectGearingWindow.SetActive(true);
        _data._objectGearingWindow.SendMessage("SetGearingInfo", _data);
        return _result;
    }
}
