/*
 * Requests a character combination for one target index using the given material inventory
 * indexes, then mirrors the outcome on the client. On success the new character is inserted, its
 * inventory index is sent to the caller object through SendMessage, and gold plus either character
 * or resource materials are deducted locally. Results 1 and 2 go to the object's ErrorMsgBox
 * handler and are returned without RequestComplete.
 */
using System;
using System.Collections.Generic;

public class CharCombinationRequest : WebRequestBasic
{
	public UnityEngine.GameObject _thisObj;

	private List<uint> _stuffIndexList;

	private uint _combinationIndex;

	public CharCombinationRequest(uint _targetIndex, List<uint> _stuffList, UnityEngine.GameObject _obj, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("charCombination", _onDelegate)
	{
		this._combinationIndex = _targetIndex;
		this._stuffIndexList = _stuffList;
		this._thisObj = _obj;
		this._requestJson.AddField("combination_index", this._combinationIndex.ToString());
		// Zero entries count as empty slots and are skipped. The material entries are written as
		// numbered fields directly on the request root beside list_count, with keys counted only
		// over non-zero entries: for [7, 0, 3] the keys are "0" and "1".
		int listCount = 0;
		if (this._stuffIndexList != null)
		{
			for (int i = 0; i < this._stuffIndexList.Count; i++)
			{
				if (this._stuffIndexList[i] != 0u)
				{
					JSONObject stuffJson = new JSONObject();
					stuffJson.AddField("inven_index", this._stuffIndexList[i].ToString());
					this._requestJson.AddField((listCount++).ToString(), stuffJson);
				}
			}
		}
		this._requestJson.AddField("list_count", listCount.ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result != 0)
		{
			if (result == 1 || result == 2)
			{
				this._thisObj.SendMessage("ErrorMsgBox", result);
				return result;
			}
		}
		else
		{
			uint invenIndex = Convert.ToUInt32(WebRequestBasic.GetJsonToString(_json, "inven_index"));
			int code = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "code"));
			CharInvenManager.InsertInven(new CharInvenBasic(invenIndex, code, 1, 0, 0, 0, 0, 10, 0, 0, 0, 0, 0), true);
			this._thisObj.SendMessage("CombinationResultInvenIndex", invenIndex);
			// Gold and resource costs come from the local combination row for the index stored in
			// the constructor, not from the reply.
			CombinationBasic combinationBasicByIndex = CharCombinationData.GetCombinationBasicByIndex(this._combinationIndex);
			UserDataManager.UserData.AddGoldByClient(-combinationBasicByIndex._combinationGold);
			// Character materials and resource materials are exclusive here: resources are
			// deducted only when no character materials were given (empty slots are zero).
			if (this._stuffIndexList != null && this._stuffIndexList.Exists(_index => _index != 0u))
			{
				CharInvenManager.RemoveInvenByClient(this._stuffIndexList, IssueUpdateStateType.NONE);
				ChannelManager.instance.SendAlarm(ElementType.ET_CHAR, 4, invenIndex);
			}
			else if (combinationBasicByIndex._materialResourceCode != 0 && combinationBasicByIndex._materialResourceNumber != 0)
			{
				ItemInvenManager.AddInvenByClient(combinationBasicByIndex._materialResourceCode, 1, -combinationBasicByIndex._materialResourceNumber);
			}
			MissionManager.CompleteMission(11, 0, 1);
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
