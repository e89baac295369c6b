/*
 * Sends the renamed titles of the custom decks whose keys are given; the reply carries only a
 * result code.
 */
using System.Collections.Generic;

public class CharDeckNameSaveRequest : WebRequestBasic
{
	public CharDeckNameSaveRequest(List<int> _keyList, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("saveUserDeckNameList", _onDelegate)
	{
		JSONObject nameList = new JSONObject();
		int listCount = 0;
		int i = 0;
		int count = _keyList.Count;
		while (i < count)
		{
			CustomDeckBasic customDeckBasicByKey = CharDeckManager.GetCustomDeckBasicByKey(_keyList[i]);
			if (customDeckBasicByKey != null)
			{
				// Decks for which IsStringBlackSpace returns true on the pending name are skipped.
				// Otherwise the name is committed locally before sending, so the client keeps the
				// new title whatever the server answers, and the title sent is the one read after
				// that commit.
				if (!ChatInfoData.IsStringBlackSpace(customDeckBasicByKey.GetNewName()))
				{
					customDeckBasicByKey.CommitName();
					JSONObject nameJson = new JSONObject();
					nameJson.AddField("no", customDeckBasicByKey.GetSlotNumber().ToString());
					nameJson.AddField("title", customDeckBasicByKey.GetSlotName());
					nameList.AddField((listCount++).ToString(), nameJson);
				}
			}
			i++;
		}
		this._requestJson.AddField("list_count", listCount.ToString());
		this._requestJson.AddField("list", nameList);
	}

	public override int OnRequestParse(JSONObject _json)
	{
		return WebRequestBasic.RequestComplete(int.Parse(WebRequestBasic.GetJsonToString(_json, "result")));
	}
}
