/*
 * Claims the reward of one event mission and applies it to the client. On CEMR_OK each reply child
 * with a count field is added as an item and queued as a scout effect. CEMR_NOT_YET shows a
 * message, while CEMR_EVENT_CLOSE shows a message, closes the owner window through
 * SendMessage("OnClose") and returns early.
 */
using System;
using UnityEngine;

public class CharEventMissionGetRewardRequest : WebRequestBasic
{
	private GameObject _ownerWindow;

	public CharEventMissionGetRewardRequest(GameObject _object, int _eventCode, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("eventMissonReward", _onDelegate)
	{
		this._ownerWindow = _object;
		this._requestJson.AddField("event_code", _eventCode.ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		// Values that match none of the three cases go straight to RequestComplete; CEMR_NOT_YET
		// also reaches it after its message, unlike CEMR_EVENT_CLOSE.
		switch ((CharEventMissionRewardRequestResult)result)
		{
		case CharEventMissionRewardRequestResult.CEMR_OK:
			for (int i = 0; i < _json.Count; i++)
			{
				JSONObject itemJson = _json[i];
				// The count field is what marks a reward entry among the reply's children;
				// children without it are skipped.
				if (itemJson.GetField("count") != null)
				{
					RandomGoodsBasic randomGoodsBasic = new RandomGoodsBasic();
					uint index = Convert.ToUInt32(WebRequestBasic.GetJsonToString(itemJson, "index"));
					randomGoodsBasic._type = Convert.ToInt32(WebRequestBasic.GetJsonToString(itemJson, "type"));
					randomGoodsBasic._code = Convert.ToInt32(WebRequestBasic.GetJsonToString(itemJson, "code"));
					randomGoodsBasic._count = Convert.ToInt32(WebRequestBasic.GetJsonToString(itemJson, "count"));
					UserDataManager.AddUserItemByClient(index, randomGoodsBasic._type, randomGoodsBasic._code, randomGoodsBasic._count, false);
					// One scout effect is queued per reward entry, so a reply with three rewards
					// shows three effects.
					if (FindObjectManager.instance != null)
					{
						FindObjectManager.instance.SetDefaultCharScoutEffect(new DefaultCharScoutEffectData(randomGoodsBasic, "DefaultCharscout_Anim"));
					}
				}
			}
			break;
		case CharEventMissionRewardRequestResult.CEMR_NOT_YET:
			if (FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(2474), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			break;
		case CharEventMissionRewardRequestResult.CEMR_EVENT_CLOSE:
			if (FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(5031), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			this._ownerWindow.SendMessage("OnClose");
			return (int)CharEventMissionRewardRequestResult.CEMR_EVENT_CLOSE;
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
