/*
 * Loads every saved deck list from the server into CharDeckManager. On result 0 the custom decks
 * are reset and then filled from each reply child that carries a deck_list field. The duel,
 * new-star duel and guild decks are each reset and then set from their own top-level string, with
 * every Init call running before its matching Set call.
 */
using System;

public class CharDeckListRequest : WebRequestBasic
{
	public CharDeckListRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("selectSavedUserDeckList", _onDelegate)
	{
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result == 0)
		{
			CharDeckManager.InitCustomDeckByServerData();
			int i = 0;
			int count = _json.Count;
			while (i < count)
			{
				JSONObject deckJson = _json[i];
				if (deckJson.GetField("deck_list") != null)
				{
					CharDeckManager.SetCustomDeckServerRequest(int.Parse(WebRequestBasic.GetJsonToString(deckJson, "no")), WebRequestBasic.GetJsonToString(deckJson, "title"), WebRequestBasic.GetJsonToString(deckJson, "deck_list"));
				}
				i++;
			}
			CharDeckManager.InitDuelDeckByServerData();
			CharDeckManager.SetDuelDeckServerRequest(WebRequestBasic.GetJsonToString(_json, "duel_deck_list"));
			CharDeckManager.InitNewStarDuelDeckByServerData();
			CharDeckManager.SetNewStarDuelDeckServerRequest(WebRequestBasic.GetJsonToString(_json, "new_star_duel_deck_list"));
			CharDeckManager.InitGuildDeckByServerData();
			CharDeckManager.SetGuildDeckServerRequest(WebRequestBasic.GetJsonToString(_json, "guild_deck_list"));
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
