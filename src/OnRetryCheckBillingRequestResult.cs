/// <summary>
/// Checks a paid purchase with the server, which delivers it: the purchase is finished, the user's
/// paid jewels take the reply's count, and the goods are shown by the promotion manager.
/// </summary>
public class OnRetryCheckBillingRequestResult : WebRequestBasic
{
    private PurchasePaymentData _data;

    public OnRetryCheckBillingRequestResult(PurchasePaymentData _data, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("retryCheckBilling", _onDelegate)
    {
        this._data = _data;
        _requestJson.AddField("pay_id", _data._pay_id);
        _requestJson.AddField("purchase_token", _data._purchase_token);
        _requestJson.AddField("transaction_id", _data._transaction_id);
        _requestJson.AddField("developer_payload", _data._developer_payload);
        _requestJson.AddField("store_product_id", _data._store_product_id);
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result == 0)
        {
            _data._isFinish = true;
            UserDataManager.UserData.SetJewelryCash(int.Parse(GetJsonToString(_json, "jewelry_cash")));
            GoodsDataBasic _goods = ShopGoodsData.GetGoodsByIndex(int.Parse(GetJsonToString(_json, "goods_index")));
            if (_goods != null)
            {
                PlatformPromotionManager.Instance.AddPurchaseFinishInfo(_goods);
            }
        }
        return RequestComplete(_result);
    }
}
