/*
 * Asks the server to detach the equipment in one slot of a character, with the slot taken from the
 * viewer card's GetCount value. On success the detached item is inserted into the equipment
 * inventory under the index the server returns, the equipment's detach gold cost is removed
 * locally, and a sound plays. Result 1 shows a message and returns without RequestComplete.
 */
using System;

public class CharEquipmentDetach : WebRequestBasic
{
	public CharEquipmentDetach(ViewerCardInfo _data, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("charDetachEquip", _onDelegate)
	{
		this._requestJson.AddField("inven_index", _data.GetCharInvenIndex().ToString());
		this._requestJson.AddField("slot_type", _data.GetCount().ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result != 0)
		{
			if (result == 1)
			{
				if (FindObjectManager.instance != null)
				{
					FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(21), null, MsgBoxType.MSG_BASE, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
				}
				return result;
			}
		}
		else
		{
			int code = int.Parse(WebRequestBasic.GetJsonToString(_json, "code"));
			EquipInvenManager.InsertInven(new EquipInvenBasic(Convert.ToUInt32(WebRequestBasic.GetJsonToString(_json, "inven_index")), code, 0), true);
			EquipmentBasic equipmentByCode = EquipmentInfoData.GetEquipmentByCode(code);
			// An unknown code or a zero detach cost skips the currency change.
			if (equipmentByCode != null && equipmentByCode.GetEquipGrowthBasic()._detachGoldValue != 0)
			{
				UserDataManager.RemoveUserCurrencyByClient((int)ElementType.ET_GOLD, 0, equipmentByCode.GetEquipGrowthBasic()._detachGoldValue);
			}
			GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._runeDetach);
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
