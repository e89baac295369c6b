/// <summary>
/// Sends one custom deck's slot number, title and deck list string to "saveUserDeckList", then
/// hands the parsed result code to RequestComplete without changing client state.
/// </summary>
public class CharDeckSave : WebRequestBasic
{
	public CharDeckSave(CustomDeckBasic _customDeckBasic, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("saveUserDeckList", _onDelegate)
	{
		this._requestJson.AddField("no", _customDeckBasic.GetSlotNumber().ToString());
		this._requestJson.AddField("title", _customDeckBasic.GetSlotName());
		this._requestJson.AddField("deck_list", _customDeckBasic.GetDeckListByString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		return WebRequestBasic.RequestComplete(int.Parse(WebRequestBasic.GetJsonToString(_json, "result")));
	}
}
