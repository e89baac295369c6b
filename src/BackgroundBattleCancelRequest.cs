using System;

/// <summary>
/// Ends a background repeat battle on the server: the reply gives the tickets refunded for the
/// battles not played; a repeat that nothing else ended is ended as the user's cancel.
/// </summary>
public class BackgroundBattleCancelRequest : WebRequestBasic
{
    private BackgroundBattleRepeatData _data;

    public BackgroundBattleCancelRequest(BackgroundBattleRepeatData _data, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("backgroundBattleCancel", _onDelegate)
    {
        this._data = _data;
        this._requestJson.AddField("mode_type", _data.GetModeType().ToString());
        this._requestJson.AddField("index", _data.GetIndex().ToString());
        this._requestJson.AddField("end_type", ((int)_data.GetEndType()).ToString());
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
        if (result == 0)
        {
            if (_data.GetEndType() == BackgroundBattleEndType.NONE)
            {
                _data.SetEndType(BackgroundBattleEndType.BBET_USER_CANCLE);
            }
            _data.SetRefundCount(Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "refund_count")));
        }
        return WebRequestBasic.RequestComplete(result);
    }
}
