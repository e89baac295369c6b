/*
 * Polls how many observers are watching the wait-room match between two owners. On success, the
 * count is forwarded to an active trigger. Result 1 notifies the trigger of the failure and also
 * shows message text 773. Other results return without RequestComplete.
 */
using System;
using UnityEngine;

public class ArenaTournamentMatchWaitRoomObserverCountRequest : WebRequestBasic {
    private GameObject _objectEventTrigger;

    public ArenaTournamentMatchWaitRoomObserverCountRequest(int _winCount, int _groupIndex, uint _leftOwnerIndex, uint _rightOwnerIndex, GameObject _objectEventTrigger, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentMatchWaitRoomObserverCount", _onDelegate) {
        this._objectEventTrigger = _objectEventTrigger;
        this._requestJson.AddField("user_step_type", _winCount.ToString());
        this._requestJson.AddField("group_index", _groupIndex.ToString());
        // Owners are joined as left*right, for example "101*202", in the same format as the other
        // match requests.
        this._requestJson.AddField("owner_index_list", string.Format("{0}*{1}", _leftOwnerIndex, _rightOwnerIndex));
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy) {
                    int observerCount = System.Convert.ToInt32(this.GetJsonToString(_json, "observer_count"));
                    this._objectEventTrigger.SendMessage("SetObserverCount", observerCount);
                }
                break;
            }
            case 1: {
                if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy) {
                    this._objectEventTrigger.SendMessage("OnRequestFailed");
                }
                // The message box is shown regardless of the trigger's state, whenever a
                // FindObjectManager instance exists.
                if (FindObjectManager.instance) {
                    FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(773), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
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
