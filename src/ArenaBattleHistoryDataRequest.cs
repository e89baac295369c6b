using UnityEngine;

/// <summary>
/// Asks for a recorded arena match's picks (log type 1 arena, 2 tournament). A refused request
/// tells the window that asked, which shows its box.
/// </summary>
public class ArenaBattleHistoryDataRequest : WebRequestBasic
{
    private GameObject _objectTarget;
    private ArenaBattleHistoryBasic _arenaBattleHistoryBasic;

    public ArenaBattleHistoryDataRequest(GameObject _objectTarget, ArenaBattleHistoryBasic _basic, int _battleLogType, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaBattleHistoryData", _onDelegate)
    {
        this._objectTarget = _objectTarget;
        this._arenaBattleHistoryBasic = _basic;
        this._requestJson.AddField("history_index", _basic.HistoryIndex.ToString());
        this._requestJson.AddField("battle_log_type", _battleLogType.ToString());
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = System.Convert.ToInt32(GetJsonToString(_json, "result"));
        if (_result != 0)
        {
            if (_objectTarget != null)
            {
                _objectTarget.SendMessage("OnHistoryFailed");
            }
            return _result;
        }
        _arenaBattleHistoryBasic.SetBattleRecord(_json);
        return _result;
    }
}
