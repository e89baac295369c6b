using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Logs into the game server with the platform account; the reply fills the session's user data. A
/// refusal is shown through the trigger object's LoginInterFaceException. A login with another
/// platform member than the last one (an account switched by linking) tells the trigger object
/// OnCompletePlatformLoginByOtherId.
/// </summary>
public class PlatformLoginRequest : WebRequestBasic
{
    private static string _loginGameId = string.Empty;

    private GameObject _objectTrigger;
    private string _gameId;

    public PlatformLoginRequest(GameObject _objectTrigger, WebRequestBasic.RequestCompleteDelegate _onDelegate = null) : base("platformLogin", _onDelegate)
    {
        this._objectTrigger = _objectTrigger;
        _requestJson.AddField("platform_type", UserDataManager.UserData.GetPlatformLoginType().ToString());
        _gameId = UserDataManager.UserData.GetPlatformGameId();
        _requestJson.AddField("platform_game_id", _gameId);
        _requestJson.AddField("access_token", UserDataManager.UserData.GetAccessToken());
        _requestJson.AddField("app_version", Application.version);
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result == 0)
        {
            UserDataBasic _userData = UserDataManager.UserData;
            // A login after another account's clears that account's profile first.
            _userData.ReGameInit();
            _userData.SetUserIndex(uint.Parse(GetJsonToString(_json, "user_index")));
            _userData.SetID(GetJsonToString(_json, "user_id"));
            _userData.SetLevel(short.Parse(GetJsonToString(_json, "user_level")));
            _userData.SetExp(uint.Parse(GetJsonToString(_json, "user_exp")));
            _userData.SetGold(int.Parse(GetJsonToString(_json, "gold")));
            _userData.SetJewelryFree(int.Parse(GetJsonToString(_json, "jewelry_free")));
            _userData.SetJewelryCash(int.Parse(GetJsonToString(_json, "jewelry_cash")));
            _userData.SetMovement(int.Parse(GetJsonToString(_json, "movement")));
            UserCampaignManager.SetCampaignData(_json);
            // What this device keeps for the user is read once the user index is known.
            _userData.LoadNewbieAttendancePlayerPrefs();
            _userData.LoadCollectionTutorialPlayerPrefs();
            UserDataManager.BattleSettingData.LoadData();
            LoadInvenList(_json);
            NewStarDuelManager.SetBanCharData(_json);
            ChannelManager.instance.ReGameInit();
            if (_json.HasField("new_star_duel_week_state"))
            {
                GlobalDateManager.SetNewStarDuelWeekState(int.Parse(GetJsonToString(_json, "new_star_duel_week_state")));
            }
            UserDataManager._attendanceSetData.SetAttendanceData(_json);
            PackageManager.SetCompletePackageList(_json);

            bool _otherId = !string.IsNullOrEmpty(_loginGameId) && _loginGameId != _gameId;
            _loginGameId = _gameId;
            if (_otherId && _objectTrigger != null)
            {
                _objectTrigger.SendMessage("OnCompletePlatformLoginByOtherId", null, SendMessageOptions.DontRequireReceiver);
            }
            return _result;
        }

        if (_objectTrigger != null)
        {
            _objectTrigger.SendMessage("LoginInterFaceException", AppPatchTextData.GetLocalText(6) + "\n" + GetJsonToString(_json, "message"), SendMessageOptions.DontRequireReceiver);
            return _result;
        }
        return RequestComplete(_result);
    }

    /// <summary>
    /// The user's owned characters, items and equipment, as the login reply lists them.
    /// </summary>
    void LoadInvenList(JSONObject _json)
    {
        CharInvenManager.ReGameInit();
        ItemInvenManager.ReGameInit();
        EquipInvenManager.ReGameInit();
        foreach (JSONObject _char in ListOf(_json, "char_list"))
        {
            CharInvenManager.InsertInven(new CharInvenBasic(uint.Parse(GetJsonToString(_char, "inven_index")), int.Parse(GetJsonToString(_char, "code")), int.Parse(GetJsonToString(_char, "level")), 0, 0, 0, 0, 10, 0, 0, 0, 0, 0), false);
        }
        foreach (JSONObject _item in ListOf(_json, "item_list"))
        {
            ItemInvenManager.InsertInven(new ItemInvenBasic(uint.Parse(GetJsonToString(_item, "inven_index")), int.Parse(GetJsonToString(_item, "category")), int.Parse(GetJsonToString(_item, "code")), int.Parse(GetJsonToString(_item, "count"))));
        }
        foreach (JSONObject _equip in ListOf(_json, "equip_list"))
        {
            EquipInvenManager.InsertInven(new EquipInvenBasic(uint.Parse(GetJsonToString(_equip, "inven_index")), int.Parse(GetJsonToString(_equip, "code")), 0), false);
        }
    }

    /// <summary>
    /// The reply's list of that name; a reply without it lists nothing.
    /// </summary>
    static List<JSONObject> ListOf(JSONObject _json, string _name)
    {
        JSONObject _list = _json.GetField(_name);
        return _list == null ? new List<JSONObject>() : _list.list;
    }
}
