/// <summary>
/// Asks for the game server's address; the first one in the reply is where every later request
/// goes.
/// </summary>
public class SelectIpListRequest : WebRequestBasic
{
    public SelectIpListRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("selectIpList", _onDelegate)
    {
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result == 0)
        {
            JSONObject _ipList = _json.GetField("ip_list");
            if (_ipList != null && _ipList.Count > 0)
            {
                WebServerModule.instance.SetGameServerURL("http://" + GetJsonToString(_ipList[0], "ip") + ":" + GetJsonToString(_ipList[0], "port") + "/");
            }
        }
        return RequestComplete(_result);
    }
}
