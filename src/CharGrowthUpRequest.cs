/*
 * Sends a growth request for a set of target characters, each with its own material list, and
 * applies the result locally. The constructor keeps the request list, gold cost and window type
 * for OnRequestParse. After success, gold is deducted, each returned inventory index is grown to
 * its new code and checked for collection updates, and for window type 2 the sent material lists
 * are removed from the inventory. Results 1 and 2 go to the owner object's ErrorMsgBox handler and
 * return without RequestComplete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharGrowthUpRequest : WebRequestBasic
{
	public GameObject _thisObj;

	private List<CharGrowthUpRequestData> _requestList;

	private int _requireGold;

	private int _growthWindowType;

	public CharGrowthUpRequest(int _type, List<CharGrowthUpRequestData> _requestList, int _gold, GameObject _obj, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("charGrowsUp", _onDelegate)
	{
		this._thisObj = _obj;
		this._requireGold = _gold;
		this._growthWindowType = _type;
		this._requestList = _requestList;
		int listCount = 0;
		int stuffCount = 0;
		JSONObject invenList = new JSONObject();
		for (int i = 0; i < _requestList.Count; i++)
		{
			if (_requestList[i].TargetIndex != 0u)
			{
				// For window type 2 only targets whose IsMaxUpgradeStuff returns true are sent,
				// while other types send every non-zero target; the same filter later decides
				// which material lists are removed.
				if (_type != 2 || _requestList[i].IsMaxUpgradeStuff())
				{
					// stuffCount restarts for each target, so each stuff_list is numbered from "0"
					// with its own list_count: for materials [5, 0, 9] the keys are "0" and "1"
					// and list_count is 2.
					stuffCount = 0;
					JSONObject stuffList = new JSONObject();
					for (int j = 0; j < _requestList[i]._stuffList.Count; j++)
					{
						if (_requestList[i]._stuffList[j] != 0u)
						{
							JSONObject stuffJson = new JSONObject();
							stuffJson.AddField("inven_index", _requestList[i]._stuffList[j].ToString());
							stuffList.AddField((stuffCount++).ToString(), stuffJson);
						}
					}
					stuffList.AddField("list_count", stuffCount.ToString());
					JSONObject targetJson = new JSONObject();
					targetJson.AddField("inven_index", _requestList[i].TargetIndex.ToString());
					targetJson.AddField("stuff_list", stuffList);
					invenList.AddField((listCount++).ToString(), targetJson);
				}
			}
		}
		invenList.AddField("list_count", listCount.ToString());
		this._requestJson.AddField("inven_list", invenList);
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
			UserDataManager.UserData.AddGoldByClient(-this._requireGold);
			int i = 0;
			int count = _json.Count;
			while (i < count)
			{
				JSONObject invenJson = _json[i];
				if (invenJson.HasField("inven_index"))
				{
					uint invenIndex = Convert.ToUInt32(WebRequestBasic.GetJsonToString(invenJson, "inven_index"));
					CharInvenManager.GrowthUpInven(invenIndex, (int)Convert.ToUInt32(WebRequestBasic.GetJsonToString(invenJson, "code")), this._thisObj);
					// Only window type 3 also sends a character alarm for each grown index.
					if (this._growthWindowType == 3)
					{
						ChannelManager.instance.SendAlarm(ElementType.ET_CHAR, 5, invenIndex);
					}
					CharInvenManager.CheckCollectionUpdate(invenIndex, this._growthWindowType);
				}
				i++;
			}
			if (this._growthWindowType == 2 && this._requestList != null)
			{
				for (int j = 0; j < this._requestList.Count; j++)
				{
					if (this._requestList[j].TargetIndex != 0u && this._requestList[j].IsMaxUpgradeStuff())
					{
						CharInvenManager.RemoveInvenByClient(this._requestList[j]._stuffList, IssueUpdateStateType.NONE);
					}
				}
			}
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
