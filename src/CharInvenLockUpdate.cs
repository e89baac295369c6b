/// <summary>
/// Sends the lock flag for one character inventory index and passes the server's result code to
/// RequestComplete; the local inventory is not changed here.
/// </summary>
public class CharInvenLockUpdate : WebRequestBasic
{
	public CharInvenLockUpdate(uint _invenIndex, byte _invenLock, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("updateCharInvenLock", _onDelegate)
	{
		this._requestJson.AddField("inven_index", _invenIndex.ToString());
		this._requestJson.AddField("inven_lock", _invenLock.ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		return WebRequestBasic.RequestComplete(int.Parse(WebRequestBasic.GetJsonToString(_json, "result")));
	}
}
