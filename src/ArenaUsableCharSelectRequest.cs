/*
 * Fetches the saved arena character list. On RR_SUCCESS, the server's '*'-list text goes to
 * ArenaManager.SetUsableCharList, and every result then passes to RequestComplete.
 */
using System;
using UnityEngine;

public class ArenaUsableCharSelectRequest : WebRequestBasic {
    public ArenaUsableCharSelectRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaUsableCharSelect", _onDelegate) {
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch ((RequestResult)result) {
            case RequestResult.RR_SUCCESS: {
                ArenaManager.SetUsableCharList(this.GetJsonToString(_json, "char_inven_index_list"));
                break;
            }
        }
        return base.RequestComplete(result);
    }
}
