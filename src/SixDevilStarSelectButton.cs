/*
 * Drives one character purchase button in the selection window. The window sends SetEventTrigger,
 * SetName, SetInfo and SetButton. SetButton looks up the scout goods and shows either the price
 * with the buy button or a disabled cover. Clicks are forwarded as OnBuyItem or ShowCharInfo, but
 * only while the window is active in the hierarchy.
 */
using UnityEngine;

public class SixDevilStarSelectButton : MonoBehaviour
{
	public GameObject _objectName;
	public GameObject _objectInfo;
	
	public GameObject _objectCurrenyIcon;
	
	public GameObject _objectBuyCount;
	
	public GameObject _objectDisable;
	public GameObject _objectBuyButton;

	GameObject _objectEventTrigger;
	
	GoodsDataBasic _goodsDataBasic = null;

	const int COMBINATION_CHAR_INDEX = 1565;
	
	public void OnClickBuy()
	{
		if(_goodsDataBasic == null)
		{
			return;
		}
		
		if(_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy)
		{
			_objectEventTrigger.SendMessage("OnBuyItem", _goodsDataBasic);
		}
	}
	
	public void OnClickCharInfo()
	{
		if(_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy)
		{
			// With no goods loaded, falls back to COMBINATION_CHAR_INDEX; otherwise it uses the
			// goods' item code.
			CharBasic _charBasic = CharInfoData.GetCharBasicByCode(_goodsDataBasic == null ? COMBINATION_CHAR_INDEX : _goodsDataBasic._itemCode); 
			_objectEventTrigger.SendMessage("ShowCharInfo", _charBasic);
		}
	}
	
	void SetEventTrigger(GameObject _objectTrigger)
	{
		_objectEventTrigger = _objectTrigger;
	}
	
	void SetName(int _localTextCode)
	{
		_objectName.SendMessage("SetText", LocalTextData.GetLocalText(_localTextCode));
	}
	
	void SetInfo(int _localTextCode)
	{
		_objectInfo.SendMessage("SetText", LocalTextData.GetLocalText(_localTextCode));
	}
	
	void SetButton(int _goodsIndex)
	{
		_goodsDataBasic = ShopGoodsData.GetScoutShopGoodsByIndex(_goodsIndex);
		
		// An unknown goods index leaves _goodsDataBasic null, which also makes OnClickBuy do
		// nothing.
		if(_goodsDataBasic == null)
		{
			_objectDisable.SetActive(true);
			_objectBuyButton.SetActive(false);
			return;
		}
		
		_objectDisable.SetActive(false);
		_objectBuyButton.SetActive(true);
		
		_objectBuyCount.SendMessage("SetText", _goodsDataBasic._buyCount.ToString());
		_objectCurrenyIcon.SendMessage("ChangeSpriteByPath", ElementResourceData.GetElementResourceIconPath(_goodsDataBasic._buyType,_goodsDataBasic._buyCode));

		// Sent after the count and icon change, so the button can rearrange them.
		_objectBuyButton.SendMessage("Sort");
	}
}
