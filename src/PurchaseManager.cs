using System.Collections.Generic;
using PmangPlus.Unity;

/// <summary>
/// Buys goods that are store products: the platform's billing takes the payment, the server checks
/// it and gives the goods, and the asking window is told. A refused payment shows the billing's
/// failure message and gives nothing.
/// </summary>
public class PurchaseManager
{
    private static PurchaseManager _instance = null;

    private ShopRequestData _requestData = null;
    private List<RandomGoodsBasic> _resultGoodsList = new List<RandomGoodsBasic>();

    public static PurchaseManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PurchaseManager();
            }
            return _instance;
        }
    }

    public void OnProcess(ShopRequestData _data)
    {
        _requestData = _data;
        _resultGoodsList.Clear();
        BillingDataBasic _billing = BillingManager.Instance.GetBillingDataBasicByGoodsIndex(_data._goodsDataBasic._index);
        if (_billing == null)
        {
            GameUtil.Log("PurchaseManager no store product for goods " + _data._goodsDataBasic._index);
            return;
        }
        PPPlugController.Instance.Purchase(_billing._productId, new PPEventHandler(OnPurchaseSuccess, OnPurchaseFail));
    }

    /// <summary>
    /// The goods that the last purchase gave.
    /// </summary>
    public List<RandomGoodsBasic> GetResultGoodsItem()
    {
        return _resultGoodsList;
    }

    /// <summary>
    /// The paid purchase (the platform's list of payments, as a promotion's) is checked with the
    /// server, which delivers it.
    /// </summary>
    void OnPurchaseSuccess(string _msg)
    {
        foreach (PurchasePaymentData _payment in new PlatformPromotionPurchaseData(_msg).GetPurchasePaymentDataList())
        {
            WebServerModule.instance.Request(new OnRetryCheckBillingRequestResult(_payment, OnCheckComplete));
        }
    }

    void OnCheckComplete()
    {
        GoodsDataBasic _goods = _requestData._goodsDataBasic;
        _resultGoodsList.Add(new RandomGoodsBasic { _type = _goods._itemType, _code = _goods._itemCode, _count = 1 });
        if (_requestData._onComplete != null)
        {
            _requestData._onComplete();
        }
    }

    void OnPurchaseFail(string _msg)
    {
        if (FindObjectManager.instance)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(new PlatformPurchaseFailData(_msg).GetResultText(), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
        }
    }
}
