/*
 * Sends a new territory defence deck for one object index and, once the server accepts it, applies
 * the same character list to the local territory inventory. The constructor keeps the list so
 * OnRequestParse can apply it after success; the reply is not read for deck data. Result 1 shows a
 * message only while the relocation window is active, then returns without RequestComplete.
 */
using System.Collections.Generic;

public class ChangeTerritoryDeckInfoRequest : WebRequestBasic
{
	private enum ChangeTerritoryErrorType
	{
		CTET_BARRIER_END = 1
	}

	private int _objectIndex;

	private List<BattleCharData> _battleCharDataList;

	public ChangeTerritoryDeckInfoRequest(int _objectIndex, List<BattleCharData> _changeBattleCharDataList, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("changeTerritoryDeckInfo", _onDelegate)
	{
		this._objectIndex = _objectIndex;
		this._battleCharDataList = _changeBattleCharDataList;
		this._requestJson.AddField("object_index", _objectIndex.ToString());
		// Entries are numbered by listCount rather than i, so null slots and slots without a
		// character leave no gaps: for slots [A, null, B] the keys are "0" and "1" and list_count
		// is 2.
		int listCount = 0;
		JSONObject deckList = new JSONObject();
		for (int i = 0; i < this._battleCharDataList.Count; i++)
		{
			BattleCharData battleCharData = _changeBattleCharDataList[i];
			if (battleCharData != null)
			{
				if (battleCharData.GetChar() != null)
				{
					JSONObject charJson = new JSONObject();
					charJson.AddField("index", battleCharData.GetBattleInvenIndex().ToString());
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
		int result = System.Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result != 0)
		{
			if (result == (int)ChangeTerritoryErrorType.CTET_BARRIER_END)
			{
				if (FindObjectManager.instance)
				{
					UnityEngine.GameObject relocationWindow = FindObjectManager.instance.GetObject("TerritoryDefenceRelocationWindow");
					if (relocationWindow != null && relocationWindow.activeSelf)
					{
						FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(10120), relocationWindow, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
					}
				}
				return result;
			}
		}
		else
		{
			// When no local territory entry matches the index, the method returns result 0 without
			// RequestComplete and without the success message.
			TerritoryInvenBasic territoryInvenBasicByObjectIndex = TerritorialManager.GetTerritoryInvenBasicByObjectIndex(this._objectIndex, true);
			if (territoryInvenBasicByObjectIndex == null)
			{
				return result;
			}
			territoryInvenBasicByObjectIndex.ChangeDeck(this._battleCharDataList);
			if (FindObjectManager.instance)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(12313), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
