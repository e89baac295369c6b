/// <summary>
/// Asks for the arena season's phase: its number, whether matches are open, whether today is an
/// arena day, and whether the phase ranking is new.
/// </summary>
public class ArenaPhaseInfoRequest : WebRequestBasic
{
    public ArenaPhaseInfoRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate = null) : base("arenaPhaseInfo", _onDelegate)
    {
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result == 0)
        {
            ArenaManager.SetPhaseInfo(int.Parse(GetJsonToString(_json, "phase")), GetJsonToString(_json, "phase_open") == "1", GetJsonToString(_json, "new_phase_ranking") == "1");
            GlobalDateManager.SetTodayArenaState(int.Parse(GetJsonToString(_json, "today_arena_state")));
        }
        return RequestComplete(_result);
    }
}
