/*
 * Claims tournament rewards. On success, the code clears the reward-pending flag, records the
 * season champion and applies three groups of rewards through SetRewardGoods: advance rewards,
 * per-cheer rewards from children that have an index, and cheer-hit rewards. Results 1 and 2 send
 * failure text 817 to an active trigger, and result 3 sends 818. Result 0, and any result above 3,
 * reach RequestComplete.
 */
using System;
using UnityEngine;

/// <summary>
/// SendMessage passes a single argument, so the reward category and goods travel together in this
/// struct.
/// </summary>
public struct ArenaTournamentRewardData {
    public int _type;
    public RandomGoodsBasic _goodsBasic;

    public ArenaTournamentRewardData(int _type, RandomGoodsBasic _goodsBasic) {
        this._type = _type;
        this._goodsBasic = _goodsBasic;
    }
}

public class ArenaTournamentRewardRequest : WebRequestBasic {
    private GameObject _objectEventTrigger;

    public ArenaTournamentRewardRequest(GameObject _objectEventTrigger, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentReward", _onDelegate) {
        this._objectEventTrigger = _objectEventTrigger;
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                ArenaTournamentManager.IsExistTournamentReward = false;
                ArenaTournamentManager.CurrentSeasonChampionOwnerIndex = System.Convert.ToUInt32(this.GetJsonToString(_json, "champion_owner_index"));
                ArenaTournamentBasicList arenaTournamentBasicList = ArenaTournamentData.GetArenaTournamentBasicList();
                // Jewelry uses code 0, while the advance ticket's code comes from the tournament
                // basic data.
                this.SetRewardGoods(ArenaTournamentRewardDataType.ATRDT_ADVANCE, 0u, (int)ElementType.ET_JEWELRY, 0, System.Convert.ToInt32(this.GetJsonToString(_json, "advance_reward_jewelry")));
                this.SetRewardGoods(ArenaTournamentRewardDataType.ATRDT_ADVANCE, 0u, (int)ElementType.ET_RESOURCES, arenaTournamentBasicList._advanceRewardCode, System.Convert.ToInt32(this.GetJsonToString(_json, "advance_reward_unique_ticket")));
                if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy) {
                    this._objectEventTrigger.SendMessage("SetAdvanceWinCount", System.Convert.ToInt32(this.GetJsonToString(_json, "advance_win_count")));
                }
                // Top-level children with an index are cheer-complete rewards, and that index is
                // passed as the item index. Scalar fields are skipped.
                int count = _json.Count;
                for (int i = 0; i < count; i++) {
                    JSONObject rewardJson = _json[i];
                    if (rewardJson.GetField("index") == null) {
                        continue;
                    }
                    this.SetRewardGoods(ArenaTournamentRewardDataType.ATRDT_CHEER_COMPLETE, System.Convert.ToUInt32(this.GetJsonToString(rewardJson, "index")), System.Convert.ToInt32(this.GetJsonToString(rewardJson, "type")), System.Convert.ToInt32(this.GetJsonToString(rewardJson, "code")), System.Convert.ToInt32(this.GetJsonToString(rewardJson, "count")));
                }
                ArenaTournamentCheerBasicList cheerBasicList = ArenaTournamentData.GetArenaTournamentCheerBasicList();
                this.SetRewardGoods(ArenaTournamentRewardDataType.ATRDT_CHEER_HIT, 0u, (int)ElementType.ET_JEWELRY, 0, System.Convert.ToInt32(this.GetJsonToString(_json, "cheer_reward_jewelry")));
                this.SetRewardGoods(ArenaTournamentRewardDataType.ATRDT_CHEER_HIT, 0u, (int)ElementType.ET_GOLD, 0, System.Convert.ToInt32(this.GetJsonToString(_json, "cheer_reward_gold")));
                // The type and code of the cheer unique ticket come from the cheer basic data, not
                // from the reply.
                this.SetRewardGoods(ArenaTournamentRewardDataType.ATRDT_CHEER_HIT, 0u, cheerBasicList._cheerChampionshipRewardType, cheerBasicList._cheerChampionshipRewardCode, System.Convert.ToInt32(this.GetJsonToString(_json, "cheer_reward_unique_ticket")));
                break;
            }
            case 1:
            case 2: {
                if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy) {
                    this._objectEventTrigger.SendMessage("OnRewardRequestFailed", 817);
                }
                return result;
            }
            case 3: {
                if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy) {
                    this._objectEventTrigger.SendMessage("OnRewardRequestFailed", 818);
                }
                return result;
            }
        }
        return base.RequestComplete(result);
    }

    /// <summary>
    /// A zero count skips both the item grant and the display. Otherwise, the item is always added
    /// on the client, and a display entry is sent only when the trigger is active.
    /// </summary>
    private void SetRewardGoods(ArenaTournamentRewardDataType _rewardDataType, uint _index, int _type, int _code, int _count) {
        if (_count == 0) {
            return;
        }
        UserDataManager.AddUserItemByClient(_index, _type, _code, _count, false);
        if (this._objectEventTrigger != null && this._objectEventTrigger.activeInHierarchy) {
            RandomGoodsBasic goodsBasic = new RandomGoodsBasic();
            goodsBasic._type = _type;
            goodsBasic._code = _code;
            goodsBasic._count = _count;
            this._objectEventTrigger.SendMessage("SetRewardGoods", new ArenaTournamentRewardData((int)_rewardDataType, goodsBasic));
        }
    }
}
