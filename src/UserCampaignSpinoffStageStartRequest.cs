/*
 * Starts a spin-off campaign battle for the stage held by BattlePlayManager, sending the deck and
 * recording each slot with BugCheckManager. On result 0 the random generator is seeded from the
 * reply, the stage's movement cost is deducted, and any xigncode_seed is handed to the plugin
 * manager before RequestComplete. Results 1 and 4 show messages, 3 tells the battle-ready object
 * that the time limit passed, and 2, 5, 6 and 7 show the raw code. Each of these error codes
 * returns without RequestComplete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserCampaignSpinoffStageStartRequest : WebRequestBasic
{
	private enum OwnerCampaignSpinoffStageStartResult
	{
		BE_NOT_ENOUGH = 1,
		NONE2,
		CLOSE_TIME_LIMIT,
		NOT_ENOUGH_CHAR,
		NONE5,
		NONE6,
		NONE7
	}

	private GameObject _objectBattleReadyExtend;

	private CampaignSpinoffBattleBasic _basic;

	public UserCampaignSpinoffStageStartRequest(List<BattleCharData> _battleCharDataList, GameObject _object, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("userCampaignSpinoffStageStart", _onDelegate)
	{
		// The stage is read once here and reused in OnRequestParse for the movement cost, so the
		// request and the deduction refer to the same stage.
		this._basic = BattlePlayManager.GetCampaignSpinoffBattleBasic();
		this._objectBattleReadyExtend = _object;
		this._requestJson.AddField("campaign_number", this._basic._index.ToString());
		BugCheckManager.InitLastSendCharDeck(BattlePlayManager.GetBattleModeType());
		int i = 0;
		int listCount = 0;
		JSONObject deckList = new JSONObject();
		for (i = 0; i < _battleCharDataList.Count; i++)
		{
			BattleCharData battleCharData = _battleCharDataList[i];
			// Every slot is recorded, null ones included, before the checks below filter what is
			// sent.
			BugCheckManager.AddLastSendCharData(battleCharData);
			if (battleCharData != null)
			{
				if (battleCharData.GetChar() != null)
				{
					JSONObject charJson = new JSONObject();
					// Friend characters are sent with index 0 instead of an inventory index, while
					// their position and sequence are still sent.
					uint invenIndex = 0u;
					if (!battleCharData.IsBattleCharByFriend())
					{
						invenIndex = battleCharData.GetBattleInvenIndex();
					}
					charJson.AddField("index", invenIndex.ToString());
					charJson.AddField("position", battleCharData.GetGridIndex().ToString());
					charJson.AddField("sequence", battleCharData.GetSequence().ToString());
					deckList.AddField((listCount++).ToString(), charJson);
				}
			}
		}
		deckList.AddField("list_count", listCount.ToString());
		this._requestJson.AddField("deck_list", deckList);
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		// Codes outside 0 to 7 reach RequestComplete unchanged.
		switch (result)
		{
		case 0:
			PlayRandomManager.CreateRandom(Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "rand_seed")));
			UserDataManager.UserData.AddMovementByClient(-this._basic._movement);
			if (_json.HasField("xigncode_seed"))
			{
				BrowndustPluginManager.Instance.OnReciveXigncodeSeed(WebRequestBasic.GetJsonToString(_json, "xigncode_seed"));
			}
			break;
		case 1:
			if (FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(168), null, MsgBoxType.MSG_BASE, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			return result;
		case 3:
			if (this._objectBattleReadyExtend != null)
			{
				this._objectBattleReadyExtend.SendMessage("OnFailStartCampaignSpinoffTimeOver");
			}
			return result;
		case 4:
			if (FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(6910), null, MsgBoxType.MSG_BASE, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			return result;
		case 2:
		case 5:
		case 6:
		case 7:
			if (FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData("Exception Type : " + result.ToString(), null, MsgBoxType.MSG_BASE, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			return result;
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
