/*
 * Asks the server to let the local user watch a tournament match between the two players of an
 * ArenaTournamentMatchInfo. Result 1 means a room is ready: the code fills ArenaObserverManager's
 * connection data and its blue and red user info, plays the matching sound and messages the
 * trigger object. Results 2 to 5 notify the trigger only if it is still active in the hierarchy.
 * Only result 0 reaches base.RequestComplete; every other result returns early without it.
 */
using System;
using UnityEngine;

public class ArenaTournamentMatchObserverRequest : WebRequestBasic {
    private ArenaTournamentMatchInfo _matchInfo;
    private GameObject _objectEventTrigger;

    public ArenaTournamentMatchObserverRequest(int _requestCount, ArenaTournamentMatchInfo _matchInfo, GameObject _objectEventTrigger, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentMatchObserver", _onDelegate) {
        this._matchInfo = _matchInfo;
        this._objectEventTrigger = _objectEventTrigger;
        // The step sent is player1's win count, so both players are assumed to be at the same step
        // of the bracket.
        this._requestJson.AddField("user_step_type", this._matchInfo._player1.WinCount.ToString());
        this._requestJson.AddField("group_index", this._matchInfo._groupIndex.ToString());
        this._requestJson.AddField("arena_match_count", _requestCount.ToString());
        // Both owner indexes are joined with '*'; for example, players 101 and 202 give "101*202".
        this._requestJson.AddField("owner_index_list", string.Format("{0}*{1}", this._matchInfo._player1.OwnerIndex, this._matchInfo._player2.OwnerIndex));
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                // Result 0 breaks out to RequestComplete, the only branch that does.
                break;
            }
            case 1: {
                // Both sides are cleared before being refilled, so no deck or info from an earlier
                // observed match carries over.
                ArenaObserverManager.BlueUserInfo.Clear();
                ArenaObserverManager.RedUserInfo.Clear();
                ArenaObserverManager.SetMatchInfo(System.Convert.ToUInt32(this.GetJsonToString(_json, "room_index")), this.GetJsonToString(_json, "server_ip"), System.Convert.ToInt32(this.GetJsonToString(_json, "server_port")));
                // Side assignment rests on a name match. If player1's name equals blue_id, player1
                // is blue and player2 is red; in any other case, the two are swapped.
                bool isPlayer1Blue = this._matchInfo._player1.Name.CompareTo(this.GetJsonToString(_json, "blue_id")) == 0;
                ArenaObserverManager.BlueUserInfo.ParseUsableDeck(this.GetJsonToString(_json, "blue_usable_deck"));
                ArenaObserverManager.BlueUserInfo.SetInfo((!isPlayer1Blue ? this._matchInfo._player2.OwnerIndex : this._matchInfo._player1.OwnerIndex), (!isPlayer1Blue ? this._matchInfo._player2.Name : this._matchInfo._player1.Name), System.Convert.ToInt32(this.GetJsonToString(_json, "blue_rank")), System.Convert.ToInt32(this.GetJsonToString(_json, "blue_rating")), System.Convert.ToInt16(this.GetJsonToString(_json, "blue_level")), System.Convert.ToInt32(this.GetJsonToString(_json, "blue_leader_code")), System.Convert.ToInt32(this.GetJsonToString(_json, "blue_leader_frame_code")), System.Convert.ToInt32(this.GetJsonToString(_json, "blue_leader_costume_code")));
                ArenaObserverManager.RedUserInfo.ParseUsableDeck(this.GetJsonToString(_json, "red_usable_deck"));
                ArenaObserverManager.RedUserInfo.SetInfo((!isPlayer1Blue ? this._matchInfo._player1.OwnerIndex : this._matchInfo._player2.OwnerIndex), (!isPlayer1Blue ? this._matchInfo._player1.Name : this._matchInfo._player2.Name), System.Convert.ToInt32(this.GetJsonToString(_json, "red_rank")), System.Convert.ToInt32(this.GetJsonToString(_json, "red_rating")), System.Convert.ToInt16(this.GetJsonToString(_json, "red_level")), System.Convert.ToInt32(this.GetJsonToString(_json, "red_leader_code")), System.Convert.ToInt32(this.GetJsonToString(_json, "red_leader_frame_code")), System.Convert.ToInt32(this.GetJsonToString(_json, "red_leader_costume_code")));
                GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._arenaMatchingOK);
                // Unlike the failure branches, this call does not check the trigger, so a trigger
                // must have been supplied for a successful match.
                this._objectEventTrigger.SendMessage("OnCompleteMachingRequest", BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT_OBSERVER);
                return result;
            }
            case 2: {
                if (this._objectEventTrigger == null || !this._objectEventTrigger.activeInHierarchy) {
                    return result;
                }
                // detach_info_type is passed on as an int for the trigger to act on.
                this._objectEventTrigger.SendMessage("OnObserverMatchFailed", System.Convert.ToInt32(this.GetJsonToString(_json, "detach_info_type")));
                return result;
            }
            case 3:
            case 4:
            case 5: {
                if (this._objectEventTrigger == null || !this._objectEventTrigger.activeInHierarchy) {
                    return result;
                }
                this._objectEventTrigger.SendMessage("OnObserverRequestFailed");
                return result;
            }
            // Unknown results return silently, without RequestComplete and without notifying the
            // trigger.
            default: {
                return result;
            }
        }
        return base.RequestComplete(result);
    }
}
