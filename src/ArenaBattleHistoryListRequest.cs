/*
 * Parses the battle history reply: on a zero result each history_list record becomes an
 * ArenaBattleHistoryBasic appended to _historyList. RequestComplete gets the result either way.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The history list screen's request: the records, each as ArenaBattleHistoryBasic reads it.
/// </summary>
public class ArenaBattleHistoryListRequest : WebRequestBasic
{
    public List<ArenaBattleHistoryBasic> _historyList = new List<ArenaBattleHistoryBasic>();

    public ArenaBattleHistoryListRequest(RequestCompleteDelegate _onDelegate) : base("arenaBattleHistoryList", _onDelegate)
    {
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = Convert.ToInt32(GetJsonToString(_json, "result"));
        // A nonzero result leaves _historyList untouched. Records are appended, never cleared, so
        // a second parse would add them again.
        if (_result == 0)
            foreach (JSONObject _record in _json.GetField("history_list").list)
                _historyList.Add(new ArenaBattleHistoryBasic(_record));
        return RequestComplete(_result);
    }
}
