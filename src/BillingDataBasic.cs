/// <summary>
/// A store product: the goods it buys, whether it is paid jewels, and its price as the store shows
/// it.
/// </summary>
public class BillingDataBasic
{
    public string _productId;
    public int _goodsIndex;
    public bool _cash;
    public string _price;

    public bool IsCash()
    {
        return _cash;
    }
}
