/*
 * Tracks timed scout shop discounts in a static list. Each entry stores remaining seconds and the
 * tick time they were set, and GetRemainSeconds subtracts the elapsed whole seconds.
 * InsertShopDiscountData adds an entry, or restarts the timer of an entry that matches by either
 * index; GetShopDiscountCheck finds an entry by the same rule, and ReGameInit clears the list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ScoutShopDiscountBasic
{
	public int _goodsIndex;
	public int _nextGoodsIndex;
	public int _remainSeconds;
	public long _remainSecondsTicks;

	// Init data
	public ScoutShopDiscountBasic(int _goodsIndex, int _nextGoodsIndex, int _sec)
	{
		this._goodsIndex = _goodsIndex;
		this._nextGoodsIndex = _nextGoodsIndex;
		this._remainSeconds = _sec;
		this._remainSecondsTicks = System.DateTime.Now.Ticks;
	}

	/// <summary>
	/// Restarts the countdown from the shop's sale duration, not from a value passed by the caller.
	/// </summary>
	public void SetRetentionSec()
	{
		this._remainSeconds = ShopGoodsData.GetScoutShopSaleSeconds();
		this._remainSecondsTicks = System.DateTime.Now.Ticks;
	}
 
	public int GetRemainSeconds()
	{
		// Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds: 600 seconds set 125.7 s
		// ago leaves 475, and the result never drops below 0.
		return Mathf.Max(0, _remainSeconds - (int)((System.DateTime.Now.Ticks - _remainSecondsTicks) / 10000000));
	}
}

public static class ScoutShopDiscountManager  
{
	static List<ScoutShopDiscountBasic> _scoutShopDiscountList = new List<ScoutShopDiscountBasic>();
	
	public static void ReGameInit()
	{
		_scoutShopDiscountList.Clear();
	}
	
	public static void InsertShopDiscountData(int _goodsIndex, int _nextGoodsIndex, int _discountRemeinSeconds)
	{
		// A next goods index of 0 is not recorded.
		if(_nextGoodsIndex == 0)
		{
			return;
		}
		
		bool addNewOne = true;
		
		for(int i = 0; i < _scoutShopDiscountList.Count; ++i)
		{
			// A match on either index counts as the same discount: the first such entry is
			// refreshed from the shop duration and _discountRemeinSeconds is not used.
			if( _scoutShopDiscountList[i]._goodsIndex == _goodsIndex 
			|| _scoutShopDiscountList[i]._nextGoodsIndex == _nextGoodsIndex)
			{
				addNewOne = false;
				
				_scoutShopDiscountList[i].SetRetentionSec();
				break;
			}
		}
		
		if(addNewOne)
		{
			_scoutShopDiscountList.Add(new ScoutShopDiscountBasic(_goodsIndex, _nextGoodsIndex, _discountRemeinSeconds));
		}
	}
	
	public static ScoutShopDiscountBasic GetShopDiscountCheck(GoodsDataBasic _scoutGoodsBasic)
	{
		for(int i = 0; i < _scoutShopDiscountList.Count; ++i)
		{
			// Returns the first entry matching by either index, even after its countdown has
			// reached 0.
			if( _scoutShopDiscountList[i]._goodsIndex == _scoutGoodsBasic._index 
			|| _scoutShopDiscountList[i]._nextGoodsIndex == _scoutGoodsBasic._nextGoodsIndex)
			{
				return _scoutShopDiscountList[i];
			}
		}
		return null;
	}
}
