/*
 * Sends the repeat's mode type, index and current repeat count, then applies a zero-result reply
 * to the shared BackgroundBattleRepeatData before passing it to BackgroundBattleManager. The clear
 * turn is stored by battle index only when the data has a special-mode battle basic. Each reward
 * goes into the user's inventory at its inven_index and into the repeat's results, in reply order.
 */
using System;

/// <summary>
/// Asks for the result of a background repeat battle's term: the reply gives the battle's clear
/// turn, the rewards (taken into the user's goods and summed in the repeat data) and, when the
/// server ended the repeat, its end type and the refunded tickets.
/// </summary>
public class BackgroundBattleTermResultRequest : WebRequestBasic
{
    private BackgroundBattleRepeatData _data;

    public BackgroundBattleTermResultRequest(BackgroundBattleRepeatData _data, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("backgroundBattleTermResult", _onDelegate)
    {
        this._data = _data;
        this._requestJson.AddField("mode_type", _data.GetModeType().ToString());
        this._requestJson.AddField("index", _data.GetIndex().ToString());
        this._requestJson.AddField("repeat_count", _data.GetCurrentRepeatCount().ToString());
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
        if (result == 0)
        {
            SpecialModeBattleBasic _basic = _data.GetSpecialModeBattleBasic();
            if (_basic != null)
            {
                BackgroundBattleManager.Instance.SetClearTurnByBattleIndex(_basic._battleIndex, Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "clear_turn")));
            }
            JSONObject _rewardList = _json.GetField("reward_list");
            // A missing reward_list counts as empty. The null test sits in the loop condition, so
            // no rewards are taken.
            for (int i = 0; _rewardList != null && i < _rewardList.Count; ++i)
            {
                RandomGoodsBasic _reward = new RandomGoodsBasic();
                _reward._type = Convert.ToInt32(WebRequestBasic.GetJsonToString(_rewardList[i], "type"));
                _reward._code = Convert.ToInt32(WebRequestBasic.GetJsonToString(_rewardList[i], "code"));
                _reward._count = Convert.ToInt32(WebRequestBasic.GetJsonToString(_rewardList[i], "count"));
                UserDataManager.AddUserItemByClient(Convert.ToUInt32(WebRequestBasic.GetJsonToString(_rewardList[i], "inven_index")), _reward._type, _reward._code, _reward._count, false);
                _data.AddRepeatResult(_reward);
            }
            int _endType = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "end_type"));
            // Only a value other than NONE sets the end type and refund count. With NONE,
            // refund_count is not read at all.
            if (_endType != (int)BackgroundBattleEndType.NONE)
            {
                _data.SetEndType((BackgroundBattleEndType)_endType);
                _data.SetRefundCount(Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "refund_count")));
            }
            // The manager is told only on success and only after every field is applied.
            // RequestComplete runs for every result.
            BackgroundBattleManager.Instance.OnCompleteBackgroundBattleTermResultRequest(_data);
        }
        return WebRequestBasic.RequestComplete(result);
    }
}
