/// <summary>
/// The shop's goods table.
/// </summary>
public static class ShopGoodsData
{
    private static ShopGoodsBasicList _shopGoodsBasicList;

    public static GoodsDataBasic GetGoodsByIndex(int _index)
    {
        if (_shopGoodsBasicList == null)
        {
            _shopGoodsBasicList = XmlManager.LoadXML("ShopGoodsBasicList", typeof(ShopGoodsBasicList)) as ShopGoodsBasicList;
        }
        return _shopGoodsBasicList._itemList.Find(r => r._index == _index);
    }

    /// <summary>
    /// How long a scout shop discount lasts.
    /// </summary>
    public static int GetScoutShopSaleSeconds()
    {
        return GameDefaultData.Data._scoutShopSaleSeconds;
    }

    /// <summary>
    /// The goods of that index that are on sale, or null.
    /// </summary>
    public static GoodsDataBasic GetScoutShopGoodsByIndex(int _index)
    {
        GoodsDataBasic _goods = GetGoodsByIndex(_index);
        return _goods == null || _goods._isHide ? null : _goods;
    }
}
