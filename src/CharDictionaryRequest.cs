/*
 * Fetches the character collection. On result 0 it inserts each reply child that has a code field,
 * along with that child's collection state, then loads sub-story data from PlayerPrefs; any other
 * result goes only to RequestComplete.
 */
using System;

public class CharDictionaryRequest : WebRequestBasic
{
	public CharDictionaryRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("selectDictionary", _onDelegate)
	{
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result == 0)
		{
			int i = 0;
			int count = _json.Count;
			while (i < count)
			{
				JSONObject collectionJson = _json[i];
				if (collectionJson.GetField("code") != null)
				{
					CharInvenManager.InsertCollectionChar(int.Parse(WebRequestBasic.GetJsonToString(collectionJson, "code")), int.Parse(WebRequestBasic.GetJsonToString(collectionJson, "collection_state")));
				}
				i++;
			}
			SubStoryData.LoadPlayerPrefs();
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
