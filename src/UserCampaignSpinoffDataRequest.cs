/*
 * Loads spin-off campaign progress. On result 0 the manager is reset, its chapter numbers are
 * initialised, and last-play info is loaded before the reply is read. Each child with a chapter
 * field then sets that chapter's campaign index and loads its story prefs, so the per-chapter
 * values are applied after these resets.
 */
using System;
using UnityEngine;

public class UserCampaignSpinoffDataRequest : WebRequestBasic
{
	public UserCampaignSpinoffDataRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("userCampaignSpinoffData", _onDelegate)
	{
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result == 0)
		{
			UserCampaignSpinoffManager.ReGameInit();
			UserCampaignSpinoffManager.InitChapterNumber();
			UserCampaignSpinoffManager.LoadLastPlayInfo();
			int i = 0;
			int count = _json.Count;
			while (i < count)
			{
				JSONObject chapterJson = _json[i];
				if (chapterJson.GetField("chapter") != null)
				{
					int chapter = Convert.ToInt32(WebRequestBasic.GetJsonToString(chapterJson, "chapter"));
					UserCampaignSpinoffManager.UpdateChapterNumber(chapter, Convert.ToInt32(WebRequestBasic.GetJsonToString(chapterJson, "campaign_index")));
					UserCampaignSpinoffManager.LoadCampaignStoryPrefs(chapter);
				}
				i++;
			}
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
