/*
 * Sends the "buySaveUserDeckSlot" call, which takes no request fields, and applies the reply to
 * client state. On result 0 the gold price is removed locally, the bought-slot count is replaced
 * by the server's value, and a new custom deck is added. Results 1 and 2 show a message box and
 * return the code without calling RequestComplete; any other code goes straight to
 * RequestComplete.
 */
using System;
using UnityEngine;

public class BuySaveUserDeckSlotRequest : WebRequestBasic
{
	private enum BuySaveUserDeckSlotRequestResult
	{
		BSUDSRR_ENOUGH_GOLD = 1,
		BSUDSRR_CANT_ADD = 2
	}

	public BuySaveUserDeckSlotRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("buySaveUserDeckSlot", _onDelegate)
	{
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		switch (result)
		{
		case 0:
			// The price is looked up with the slot count held before the next line overwrites it,
			// so the charge matches the slot being bought; swapping the two lines would charge the
			// following slot's price.
			UserDataManager.RemoveUserCurrencyByClient((int)ElementType.ET_GOLD, 0, CharDeckInfoData.GetAddSlotPrice(UserDataManager.UserData.GetAddSaveSlot()));
			UserDataManager.UserData.SetAddSaveSlot(Convert.ToByte(WebRequestBasic.GetJsonToString(_json, "deck_slot_buy_count")));
			CharDeckManager.AddNewCustomDeckBasic();
			break;
		case (int)BuySaveUserDeckSlotRequestResult.BSUDSRR_ENOUGH_GOLD:
			if (FindObjectManager.instance)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(21), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			return result;
		case (int)BuySaveUserDeckSlotRequestResult.BSUDSRR_CANT_ADD:
			if (FindObjectManager.instance)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1919), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			return result;
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
