/*
 * Sends the chosen player's group and owner index as a cheer. On success it records that player as
 * the user's cheer for the group with advance status 0, and adds one to the player's received
 * cheers.
 */
using UnityEngine;

/// <summary>
/// Cheers a player: the player becomes the user's cheer of the player's group and receives one
/// more cheer.
/// </summary>
public class ArenaTournamentCheerRequest : WebRequestBasic
{
    private GameObject _objectEventTrigger;
    private ArenaTournamentPlayerInfo _playerInfo;

    public ArenaTournamentCheerRequest(GameObject _objectEventTrigger, ArenaTournamentPlayerInfo _playerInfo, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentCheer", _onDelegate)
    {
        this._objectEventTrigger = _objectEventTrigger;
        this._playerInfo = _playerInfo;
        this._requestJson.AddField("group_index", _playerInfo.GroupIndex.ToString());
        this._requestJson.AddField("target_owner_index", _playerInfo.OwnerIndex.ToString());
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result != 0)
        {
            // On failure, an active trigger object gets an OnRequestFailed message in place of
            // RequestComplete. RequestComplete runs only when the trigger is null or inactive in
            // the hierarchy.
            if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy)
            {
                _objectEventTrigger.SendMessage("OnRequestFailed");
                return _result;
            }
            return RequestComplete(_result);
        }

        ArenaTournamentManager.SetCheerInfo(_playerInfo.GroupIndex, _playerInfo.OwnerIndex, _playerInfo.Name, 0);
        _playerInfo.AddReceiveCheerCount(1);
        return _result;
    }
}
