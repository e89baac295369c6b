/// <summary>
/// Asks for the user's campaign progress, which UserCampaignManager reads from the reply.
/// </summary>
public class UserCampaignDataRequest : WebRequestBasic
{
	public UserCampaignDataRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("userCampaignData", _onDelegate)
	{
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int _result = int.Parse(GetJsonToString(_json, "result"));
		if (_result == 0)
		{
			UserCampaignManager.SetCampaignData(_json);
		}
		return RequestComplete(_result);
	}
}
