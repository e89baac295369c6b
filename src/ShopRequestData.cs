using UnityEngine;

/// <summary>
/// A purchase to make: the shop's tab, the shop, the goods, the window that asks, and what to call
/// when the goods are given.
/// </summary>
public class ShopRequestData
{
    public delegate void BuyCompleteDelegate();

    public int _tabIndex;
    public ShopType _shopType;
    public GoodsDataBasic _goodsDataBasic;
    public GameObject _objectTrigger;
    public BuyCompleteDelegate _onComplete;

    public ShopRequestData(int _tabIndex, ShopType _shopType, GoodsDataBasic _goodsDataBasic, GameObject _objectTrigger, BuyCompleteDelegate _onComplete)
    {
        this._tabIndex = _tabIndex;
        this._shopType = _shopType;
        this._goodsDataBasic = _goodsDataBasic;
        this._objectTrigger = _objectTrigger;
        this._onComplete = _onComplete;
    }
}
