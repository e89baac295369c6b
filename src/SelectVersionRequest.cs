/*
 * Sends selectVersion with the app's version and parses the reply. Only on result 0 does it fill
 * MaintenanceManager's element, server version, download URL and announcements and signal the
 * trigger; every result, success or not, goes to RequestComplete, whose value is returned.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asks for the newest app version and the maintenance state; the reply fills MaintenanceManager and
/// sends OnCompleteVersion to the trigger object.
/// </summary>
public class SelectVersionRequest : WebRequestBasic
{
    private GameObject _objectTrigger;

    public SelectVersionRequest(GameObject _objectTrigger) : base("selectVersion")
    {
        this._objectTrigger = _objectTrigger;
        _requestJson.AddField("app_version", Application.version);
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result == 0)
        {
            MaintenanceManager.Element = (MaintenanceElement)int.Parse(GetJsonToString(_json, "maintenance_element"));
            MaintenanceManager.ServerVersion = GetJsonToString(_json, "server_version");
            MaintenanceManager.DownloadURL = GetJsonToString(_json, "download_url");

            // Built even when announce is absent, so SetAnnounceList always gets a list, empty
            // when the reply holds none.
            List<string> _announceList = new List<string>();
            JSONObject _announceJson = _json.GetField("announce");
            if (_announceJson != null)
            {
                for (int i = 0; i < _announceJson.Count; ++i)
                {
                    _announceList.Add(_announceJson[i].str);
                }
            }
            MaintenanceManager.SetAnnounceList(_announceList);

            // With no trigger the data is still stored; only the message is skipped.
            if (_objectTrigger != null)
            {
                _objectTrigger.SendMessage("OnCompleteVersion");
            }
        }
        return RequestComplete(_result);
    }
}
