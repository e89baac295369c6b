/// <summary>
/// The store products of the BillingBasicList table, with the local prices that the store gives.
/// </summary>
public class BillingManager
{
    private static BillingManager _instance = null;

    private BillingBasicList _billingBasicList;

    public static BillingManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BillingManager();
                _instance._billingBasicList = XmlManager.LoadXML("BillingBasicList", typeof(BillingBasicList)) as BillingBasicList;
            }
            return _instance;
        }
    }

    public BillingDataBasic GetBillingDataBasicByProductId(string _productId)
    {
        return _billingBasicList._itemList.Find(r => r._productId == _productId);
    }

    /// <summary>
    /// Takes the store's local price text for the product.
    /// </summary>
    public void SetDataBasicByPpgPrice(string _productId, string _price)
    {
        BillingDataBasic _basic = GetBillingDataBasicByProductId(_productId);
        if (_basic != null)
        {
            _basic._price = _price;
        }
    }

    public BillingDataBasic GetBillingDataBasicByGoodsIndex(int _goodsIndex)
    {
        return _billingBasicList._itemList.Find(r => r._goodsIndex == _goodsIndex);
    }
}
