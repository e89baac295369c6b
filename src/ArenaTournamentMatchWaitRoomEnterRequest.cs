/*
 * Sends a wait-room enter request for a tournament step and group, with a caller-chosen flag. On
 * success, and unless the flag is 2, the enemy's owner index and enter flag are forwarded to an
 * active trigger. Results 1 to 6 report a failure. Result 7 is a walkover that raises the win
 * count and reports mission 88. Only result 0 reaches RequestComplete.
 */
using System;
using UnityEngine;

public class ArenaTournamentMatchWaitRoomEnterRequest : WebRequestBasic {
    private int _enterFlag;
    private GameObject _objectEventTrigger;

    public ArenaTournamentMatchWaitRoomEnterRequest(GameObject _objectEventTrigger, int _winCount, int _groupIndex, int _enterFlag, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentMatchWaitRoomEnter", _onDelegate) {
        this._enterFlag = _enterFlag;
        this._objectEventTrigger = _objectEventTrigger;
        this._requestJson.AddField("user_step_type", _winCount.ToString());
        this._requestJson.AddField("group_index", _groupIndex.ToString());
        this._requestJson.AddField("flag", _enterFlag.ToString());
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                // Flag 2 skips forwarding, so the enemy fields are read only for the other flags.
                if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy && this._enterFlag != 2) {
                    this._objectEventTrigger.SendMessage("SetEnemyOwnerIndex", System.Convert.ToUInt32(this.GetJsonToString(_json, "enemy_owner_index")));
                    this._objectEventTrigger.SendMessage("SetEnemyEnterFlag", System.Convert.ToInt32(this.GetJsonToString(_json, "is_enemy_enter")));
                }
                break;
            }
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6: {
                if (this._objectEventTrigger == null || !this._objectEventTrigger.activeInHierarchy) {
                    return result;
                }
                this._objectEventTrigger.SendMessage("OnRequestFailed");
                return result;
            }
            case 7: {
                // Unlike the other branches, this one checks only for null and not
                // activeInHierarchy. The win count and mission update happen even when the trigger
                // object is inactive.
                if (this._objectEventTrigger != null) {
                    ArenaTournamentManager.ArenaTournamentInfo.WinCount += 1;
                    if (ArenaTournamentManager.ArenaTournamentInfo != null) {
                        MissionManager.CompleteMission(88, ArenaTournamentManager.ArenaTournamentInfo.WinCount, 1);
                    }
                    this._objectEventTrigger.SendMessage("OnWaitRoomEnterWalkOver");
                }
                return result;
            }
            default: {
                return result;
            }
        }
        return base.RequestComplete(result);
    }
}
