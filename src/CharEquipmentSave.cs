/*
 * Sends an equip request that links an equipment inventory index to a character slot; success only
 * plays a sound, and no local inventory is changed here. Result 1 calls OnErrorEquipmentSave on
 * the owner object only while it is active in the hierarchy, then returns without RequestComplete.
 */
using System;
using UnityEngine;

public class CharEquipmentSave : WebRequestBasic
{
	public GameObject _thisObj;

	public CharEquipmentSave(ViewerCardInfo _data, GameObject _obj, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("charEquipment", _onDelegate)
	{
		this._thisObj = _obj;
		this._requestJson.AddField("inven_index", _data.GetCharInvenIndex().ToString());
		this._requestJson.AddField("equip_index", _data.GetOtherInvenIndex().ToString());
		this._requestJson.AddField("slot_type", _data.GetCount().ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result != 0)
		{
			if (result == 1)
			{
				if (this._thisObj.activeInHierarchy)
				{
					this._thisObj.SendMessage("OnErrorEquipmentSave");
				}
				return result;
			}
		}
		else
		{
			GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._runeEquip);
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
