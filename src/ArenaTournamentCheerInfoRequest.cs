/// <summary>
/// Asks for the user's cheers, one player a group with whether that player is still in, and the
/// cheer counts of this tournament and the last.
/// </summary>
public class ArenaTournamentCheerInfoRequest : WebRequestBasic
{
    public ArenaTournamentCheerInfoRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaTournamentCheerInfo", _onDelegate)
    {
    }

    public override int OnRequestParse(JSONObject _json)
    {
        // Any nonzero result stops parsing at once and goes to RequestComplete, so the manager
        // keeps whatever cheer data it already had.
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result != 0)
        {
            return RequestComplete(_result);
        }

        JSONObject _cheerList = _json.GetField("cheer_list");
        // A missing cheer_list gives a count of zero, so no cheer is set. Each entry passes its
        // group, owner, name and advance_status to SetCheerInfo.
        for (int i = 0, count = _cheerList == null ? 0 : _cheerList.Count; i < count; ++i)
        {
            JSONObject _cheer = _cheerList[i];
            ArenaTournamentManager.SetCheerInfo(int.Parse(GetJsonToString(_cheer, "group_index")), uint.Parse(GetJsonToString(_cheer, "owner_index")),
                GetJsonToString(_cheer, "name"), int.Parse(GetJsonToString(_cheer, "advance_status")));
        }
        // These four counts are read only on success, and int.Parse throws if the text it gets is
        // not a number.
        ArenaTournamentManager.CurrentCheerCompleteUserCount = int.Parse(GetJsonToString(_json, "cheer_complete_user_count"));
        ArenaTournamentManager.PrevCheerCompleteUserCount = int.Parse(GetJsonToString(_json, "prev_cheer_complete_user_count"));
        ArenaTournamentManager.PrevCheerRightCount = int.Parse(GetJsonToString(_json, "prev_cheer_right_count"));
        ArenaTournamentManager.PrevCheerRightUserCount = int.Parse(GetJsonToString(_json, "prev_cheer_right_user_count"));
        // Unlike the failure path, success returns the result without calling RequestComplete.
        return _result;
    }
}
