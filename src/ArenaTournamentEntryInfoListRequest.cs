using UnityEngine;

/// <summary>
/// Asks for the players of a bracket group. Each player of the reply's list takes its place in
/// its group of the asked round, and gets a player card to be filled when it is looked at; the
/// asked group is kept, empty when nobody is listed, as the players of the current step; the
/// screen is told that the players are in.
/// </summary>
public class ArenaTournamentEntryInfoListRequest : WebRequestBasic
{
    private ArenaTournamentMatchRoundType _roundType;
    private int _groupIndex;
    private GameObject _objectEventTrigger;

    public ArenaTournamentEntryInfoListRequest(ArenaTournamentMatchRoundType _roundType, int _groupIndex, GameObject _objectEventTrigger, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentEntryInfoList", _onDelegate)
    {
        this._roundType = _roundType;
        this._groupIndex = _groupIndex;
        this._objectEventTrigger = _objectEventTrigger;
        this._requestJson.AddField("round_type", ((int)_roundType).ToString());
        this._requestJson.AddField("group_index", _groupIndex.ToString());
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result != 0)
        {
            if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy)
            {
                _objectEventTrigger.SendMessage("OnRequestFailed");
                return _result;
            }
            return RequestComplete(_result);
        }

        GetGroupInfo(_groupIndex).SetSyncStep();
        JSONObject _entryList = _json.GetField("entry_list");
        for (int i = 0, count = _entryList == null ? 0 : _entryList.Count; i < count; ++i)
        {
            JSONObject _entry = _entryList[i];
            uint _ownerIndex = uint.Parse(GetJsonToString(_entry, "owner_index"));
            string _name = GetJsonToString(_entry, "name");
            if (GamePlayerInfoManager.GetPlayerInfoCardByIndex(_ownerIndex) == null)
            {
                GamePlayerInfoCardBasic _cardBasic = new GamePlayerInfoCardBasic();
                _cardBasic._ownerIndex = _ownerIndex;
                _cardBasic._name = _name;
                GamePlayerInfoManager.SetPlayerInfoCard(_cardBasic);
            }

            ArenaTournamentGroupInfo _groupInfo = GetGroupInfo(int.Parse(GetJsonToString(_entry, "group_index")));
            _groupInfo.SetPlayerInfo(int.Parse(GetJsonToString(_entry, "position")), _ownerIndex, _name, int.Parse(GetJsonToString(_entry, "rank")),
                int.Parse(GetJsonToString(_entry, "first_group_index")), int.Parse(GetJsonToString(_entry, "receive_cheer_count")),
                int.Parse(GetJsonToString(_entry, "win_count")), int.Parse(GetJsonToString(_entry, "prev_win_count")),
                int.Parse(GetJsonToString(_entry, "lose_count")), GetJsonToString(_entry, "battle_result"));
            _groupInfo.SetSyncStep();
        }
        if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy)
        {
            _objectEventTrigger.SendMessage("OnCompleteEntryInfoList");
        }
        return _result;
    }

    /// <summary>
    /// The round's group, made and kept when it is new.
    /// </summary>
    private ArenaTournamentGroupInfo GetGroupInfo(int _index)
    {
        ArenaTournamentGroupInfo _groupInfo = ArenaTournamentManager.GetGroupInfo(_roundType, _index);
        if (_groupInfo == null)
        {
            _groupInfo = new ArenaTournamentGroupInfo(_index);
            ArenaTournamentManager.AddGroupInfo(_roundType, _groupInfo);
        }
        return _groupInfo;
    }
}
