/// <summary>
/// Buys more plays for a mode type. On result 0 it removes the currency named by buy_type, buy_code
/// and buy_count in the reply, replaces the growth mode limit and reserve counts with the server's
/// values, and shows a message with the new limit. The charge is read from the reply rather than
/// from a local price table.
/// </summary>
public class ChargeModePlayCountRequest : WebRequestBasic
{
	public ChargeModePlayCountRequest(int _modeType, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("chargeModePlayCount", _onDelegate)
	{
		this._requestJson.AddField("mode_type", _modeType.ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int result = int.Parse(WebRequestBasic.GetJsonToString(_json, "result"));
		if (result == 0)
		{
			int currencyType = int.Parse(WebRequestBasic.GetJsonToString(_json, "buy_type"));
			int currencyIndex = int.Parse(WebRequestBasic.GetJsonToString(_json, "buy_code"));
			int currencyCount = int.Parse(WebRequestBasic.GetJsonToString(_json, "buy_count"));
			UserDataManager.RemoveUserCurrencyByClient(currencyType, currencyIndex, currencyCount);
			UserDataManager.DailyData.SetGrowthModeWinLimitCount(int.Parse(WebRequestBasic.GetJsonToString(_json, "growth_play_count")));
			UserDataManager.DailyData.SetGrowthModeWinLimitReserveCount(int.Parse(WebRequestBasic.GetJsonToString(_json, "growth_play_init_count")));
			if (FindObjectManager.instance)
			{
				// The "#" in local text 2431 is replaced with the limit count just stored, so a
				// count of 5 puts "5" in its place.
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(2431).Replace("#", UserDataManager.DailyData.GetGrowthModeWinLimitCount().ToString()), null, MsgBoxType.MSG_BASE, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
		}
		return WebRequestBasic.RequestComplete(result);
	}
}
