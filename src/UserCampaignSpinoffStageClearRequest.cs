/*
 * Reports the end of a spin-off campaign battle and applies its rewards and progress. The
 * constructor sends the battle result, with expert_booster or event_check set to 1 when the buff
 * count or event count for type 3 is above zero. The battle result is kept so OnRequestParse
 * advances progress only on result 1. On success, gold, experience and item rewards are added to
 * the user and recorded in the battle result data. Result 1 calls the mismatch handlers on the web
 * server module and plugin manager, then still reaches RequestComplete.
 */
using System;
using UnityEngine;

public class UserCampaignSpinoffStageClearRequest : WebRequestBasic
{
	private enum OwnerCampaignSpinoffStageClearResult
	{
		OCSCR_XIGNCODE_ERROR = 1
	}

	private enum CheckUseType
	{
		NONE,
		USE
	}

	private int _battleResult;

	public UserCampaignSpinoffStageClearRequest(int _battleResult, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("userCampaignSpinoffStageClear", _onDelegate)
	{
		this._battleResult = _battleResult;
		int expertBooster = 0;
		int eventCheck = 0;
		if (UseItemInvenManager.GetBuffCount(3) > 0)
		{
			expertBooster = 1;
		}
		if (EventDateManager.GetEventCountByEventType(3, -1) > 0)
		{
			eventCheck = 1;
		}
		this._requestJson.AddField("battle_result", _battleResult.ToString());
		this._requestJson.AddField("expert_booster", expertBooster.ToString());
		this._requestJson.AddField("event_check", eventCheck.ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result != 0)
		{
			if (result == 1)
			{
				WebServerModule.instance.ExceptionXigncodeNotMatch();
				BrowndustPluginManager.Instance.OnNotMatch();
			}
		}
		else
		{
			// The all-clear marker is reset to 0 on every successful reply and set again below
			// only when this clear finishes a chapter.
			UserCampaignSpinoffManager.SetAllClearStage(0);
			int chapter = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "campaign_chapter"));
			int campaignIndex = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "campaign_index"));
			int gold = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "clear_gold"));
			uint exp = Convert.ToUInt32(WebRequestBasic.GetJsonToString(_json, "clear_exp"));
			int charExp = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "clear_char_exp"));
			WeekBoostData.CrrentWeek = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "global_week"));
			// Progress moves only when the cleared index equals the chapter's current number, so
			// replaying an earlier stage does not advance it: with chapter number 4, clearing
			// stage 4 sets 5, while clearing stage 2 leaves it at 4.
			if (this._battleResult == 1)
			{
				if (campaignIndex == UserCampaignSpinoffManager.GetChapterNumber(chapter))
				{
					int nextIndex = campaignIndex + 1;
					UserCampaignSpinoffManager.UpdateChapterNumber(chapter, nextIndex);
					CampaignSpinoffChapterBasic chapterBasicbyIndex = CampaignSpinoffModeData.GetChapterBasicbyIndex(chapter);
					// A chapter counts as all cleared once the next index passes its battle count:
					// with 10 battles, clearing stage 10 gives 11 and marks the chapter.
					if (chapterBasicbyIndex != null && nextIndex > chapterBasicbyIndex._campaignModeBattleList.Count)
					{
						UserCampaignSpinoffManager.SetAllClearStage(chapterBasicbyIndex._index);
					}
				}
				MissionManager.CompleteMission(92, 0, 1);
			}
			GameUtil.Log("OwnerCampaignStageClear : " + chapter + ", " + campaignIndex);
			UserDataManager.UserData.AddGoldByClient(gold);
			UserDataManager.UserData.AddExpByClient(exp, false);
			BattlePlayManager.ResultData.SetCurrency(gold, exp, charExp, 0, 0);
			int i = 0;
			int count = _json.Count;
			while (i < count)
			{
				JSONObject itemJson = _json[i];
				if (itemJson.GetField("count") != null)
				{
					RandomGoodsBasic randomGoodsBasic = new RandomGoodsBasic();
					uint index = Convert.ToUInt32(WebRequestBasic.GetJsonToString(itemJson, "index"));
					randomGoodsBasic._type = Convert.ToInt32(WebRequestBasic.GetJsonToString(itemJson, "type"));
					randomGoodsBasic._code = Convert.ToInt32(WebRequestBasic.GetJsonToString(itemJson, "code"));
					randomGoodsBasic._count = Convert.ToInt32(WebRequestBasic.GetJsonToString(itemJson, "count"));
					UserDataManager.AddUserItemByClient(index, randomGoodsBasic._type, randomGoodsBasic._code, randomGoodsBasic._count, false);
					BattlePlayManager.ResultData.AddGoodsBasic(randomGoodsBasic);
				}
				i++;
			}
			// This check runs after any update above and regardless of the battle result, so a
			// chapter already past _stageMaxCount completes mission 95 again on every clear reply.
			if (UserCampaignSpinoffManager.GetChapterNumber(chapter) > CampaignSpinoffModeData._stageMaxCount)
			{
				MissionManager.CompleteMission(95, chapter, 1);
			}
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
