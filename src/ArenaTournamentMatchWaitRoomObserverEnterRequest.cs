/*
 * Sends an observer enter request for a match's wait room, with a flag. On success, flag 1 loads
 * both players' last usable decks and turns observer mode on, and flag 2 turns it off. Every flag
 * other than 2 forwards both players' enter flags to the trigger. Error results pick a message box
 * by code, and result 4 builds a remaining-time text. Only result 0 reaches RequestComplete.
 */
using System;
using UnityEngine;

public class ArenaTournamentMatchWaitRoomObserverEnterRequest : WebRequestBasic {
    private int _enterFlag;
    private ArenaTournamentMatchInfo _matchInfo;
    private GameObject _objectEventTrigger;

    public ArenaTournamentMatchWaitRoomObserverEnterRequest(ArenaTournamentMatchInfo _matchInfo, GameObject _objectEventTrigger, int _enterFlag, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentMatchWaitRoomObserverEnter", _onDelegate) {
        this._matchInfo = _matchInfo;
        this._enterFlag = _enterFlag;
        this._objectEventTrigger = _objectEventTrigger;
        this._requestJson.AddField("user_step_type", this._matchInfo._player1.WinCount.ToString());
        this._requestJson.AddField("group_index", this._matchInfo._groupIndex.ToString());
        this._requestJson.AddField("flag", _enterFlag.ToString());
        this._requestJson.AddField("owner_index_list", string.Format("{0}*{1}", this._matchInfo._player1.OwnerIndex, this._matchInfo._player2.OwnerIndex));
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                // Flag 1 also falls into the else below because it is not 2, so it both loads the
                // decks and forwards the enter flags.
                if (this._enterFlag == 1) {
                    this._matchInfo._player1.ParseUsableCharDeck(this.GetJsonToString(_json, "user1_last_usable_deck"));
                    this._matchInfo._player2.ParseUsableCharDeck(this.GetJsonToString(_json, "user2_last_usable_deck"));
                    ArenaObserverManager.IsObserverMode = true;
                }
                if (this._enterFlag == 2) {
                    ArenaObserverManager.IsObserverMode = false;
                } else {
                    // The trigger is not null-checked here, so any flag other than 2 needs a
                    // supplied trigger.
                    this._objectEventTrigger.SendMessage("SetOwnerEnterFlag", System.Convert.ToInt32(this.GetJsonToString(_json, "is_enter_user1")));
                    this._objectEventTrigger.SendMessage("SetEnemyEnterFlag", System.Convert.ToInt32(this.GetJsonToString(_json, "is_enter_user2")));
                }
                break;
            }
            case 1:
            case 2:
            case 5:
            case 7: {
                // Results 1, 2, 5 and 7 all show the same text, 773.
                if (FindObjectManager.instance == null) {
                    return result;
                }
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(773), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                return result;
            }
            case 3: {
                if (FindObjectManager.instance == null) {
                    return result;
                }
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(774), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                return result;
            }
            case 4: {
                if (FindObjectManager.instance != null) {
                    ArenaTournamentStep currentStep = ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();
                    // The match's step is ATS_ROUND1_COUNT_4 plus two steps per win of player1.
                    // For example, a player with 1 win maps to ATS_ROUND1_COUNT_4 + 2.
                    ArenaTournamentStep matchStep = (ArenaTournamentStep)((int)ArenaTournamentStep.ATS_ROUND1_COUNT_4 + this._matchInfo._player1.WinCount * 2);
                    // When the current step is still before the match's step, the ready-time
                    // message is shown; otherwise, text 714 is shown.
                    if ((int)currentStep <= (int)matchStep - 1) {
                        ArenaTournamentBasicList arenaTournamentBasicList = ArenaTournamentData.GetArenaTournamentBasicList();
                        if (arenaTournamentBasicList != null) {
                            string remainText = string.Empty;
                            // The remaining time is built from _battleReadySecond, and any zero
                            // part is left out. Example: 2 minutes and 30 seconds give "2" + text
                            // 9 + "30" + text 8. If both are zero, the placeholder becomes empty.
                            int remainMin = GameUtil.GetRemainMin(arenaTournamentBasicList._battleReadySecond);
                            if (remainMin > 0) {
                                remainText = remainText + remainMin;
                                remainText += LocalTextData.GetLocalText(9);
                            }
                            int remainSec = GameUtil.GetRemainSec(arenaTournamentBasicList._battleReadySecond);
                            if (remainSec > 0) {
                                remainText = remainText + remainSec;
                                remainText += LocalTextData.GetLocalText(8);
                            }
                            // The "@" in text 775 is replaced with the built time text.
                            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(775).Replace("@", remainText), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                        }
                    } else {
                        FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(714), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                    }
                }
                // The trigger's observer button is refreshed after whichever message was shown,
                // provided the trigger is active.
                if (this._objectEventTrigger == null || !this._objectEventTrigger.activeInHierarchy) {
                    return result;
                }
                this._objectEventTrigger.SendMessage("OnObserverButtonRefresh");
                return result;
            }
            case 6: {
                if (FindObjectManager.instance == null) {
                    return result;
                }
                int maxObserverCount = ArenaTournamentData.GetMaxObserverCount();
                // The maximum observer count replaces "@" in text 713.
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(713).Replace("@", maxObserverCount.ToString()), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                return result;
            }
            default: {
                return result;
            }
        }
        return base.RequestComplete(result);
    }
}
