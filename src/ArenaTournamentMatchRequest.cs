/*
 * Requests a tournament match for the local player at a given step, group and attempt count
 * against a target owner. Result 1 stores the match and enemy deck in ArenaManager and messages
 * the trigger. Result 6 counts as a walkover that advances the player, and result 8 reports a
 * defeat. The listed error codes report a generic failure. Only result 0 reaches RequestComplete;
 * every other branch returns early.
 */
using System;
using UnityEngine;

public class ArenaTournamentMatchRequest : WebRequestBasic {
    private GameObject _objectEventTrigger;

    public ArenaTournamentMatchRequest(int _winCount, int _groupIndex, int _requestCount, uint _targetOwnerIndex, GameObject _objectEventTrigger, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentMatch", _onDelegate) {
        this._objectEventTrigger = _objectEventTrigger;
        this._requestJson.AddField("user_step_type", _winCount.ToString());
        this._requestJson.AddField("group_index", _groupIndex.ToString());
        this._requestJson.AddField("arena_match_count", _requestCount.ToString());
        this._requestJson.AddField("target_owner_index", _targetOwnerIndex.ToString());
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                break;
            }
            case 1: {
                // Every field is converted with the Parse methods. owner_team is cast straight to
                // TeamType, and observer_count is stored with the match data.
                ArenaManager.SetArenaMatchData(uint.Parse(this.GetJsonToString(_json, "room_index")), (TeamType)int.Parse(this.GetJsonToString(_json, "owner_team")), uint.Parse(this.GetJsonToString(_json, "enemy_index")), int.Parse(this.GetJsonToString(_json, "enemy_rating")), this.GetJsonToString(_json, "enemy_id"), short.Parse(this.GetJsonToString(_json, "enemy_level")), int.Parse(this.GetJsonToString(_json, "enemy_rank")), int.Parse(this.GetJsonToString(_json, "enemy_leader_code")), int.Parse(this.GetJsonToString(_json, "leader_frame_code")), this.GetJsonToString(_json, "server_ip"), int.Parse(this.GetJsonToString(_json, "server_port")), int.Parse(this.GetJsonToString(_json, "observer_count")));
                ArenaManager.ParseEnemyUsableDeck(this.GetJsonToString(_json, "enemy_usable_deck"));
                GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._arenaMatchingOK);
                // The trigger is not null-checked on this path, so a successful match needs a
                // supplied trigger.
                this._objectEventTrigger.SendMessage("OnCompleteMachingRequest", BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT);
                return result;
            }
            case 2:
            case 3:
            case 4:
            case 5:
            case 7:
            case 9:
            case 10: {
                if (this._objectEventTrigger == null || !this._objectEventTrigger.activeInHierarchy) {
                    return result;
                }
                this._objectEventTrigger.SendMessage("OnRequestFailed");
                return result;
            }
            case 6: {
                // The whole walkover update runs only while the trigger is active. If it is not
                // active, the result is returned with no change to win count, advance flag or
                // missions.
                if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy) {
                    ArenaTournamentManager.IsUpperRoundAdvance = true;
                    // The win count is raised before the mission call, so mission 88 sees the new
                    // count; for example, a player at 2 wins reports 3.
                    ArenaTournamentManager.ArenaTournamentInfo.WinCount += 1;
                    if (ArenaTournamentManager.ArenaTournamentInfo != null) {
                        MissionManager.CompleteMission(88, ArenaTournamentManager.ArenaTournamentInfo.WinCount, 1);
                    }
                    this._objectEventTrigger.SendMessage("OnMatchWalkOver");
                }
                return result;
            }
            case 8: {
                if (this._objectEventTrigger == null || !this._objectEventTrigger.activeInHierarchy) {
                    return result;
                }
                this._objectEventTrigger.SendMessage("OnMatchDefeat");
                return result;
            }
            default: {
                return result;
            }
        }
        return base.RequestComplete(result);
    }
}
