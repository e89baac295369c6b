using UnityEngine;

/// <summary>
/// Asks for the user's arena data: rating, top rating, rank, wins and losses, the day's arena
/// swords, a new season, and a tournament reward to claim. When the tier rose since the data last came in this session, the
/// tier up window opens.
/// </summary>
public class OwnerArenaDataRequest : WebRequestBasic
{
    private GameObject _objectEventTrigger;

    public OwnerArenaDataRequest(GameObject _objectEventTrigger, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("ownerArenaData", _onDelegate)
    {
        this._objectEventTrigger = _objectEventTrigger;
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result != 0)
        {
            if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy)
            {
                _objectEventTrigger.SendMessage("OnRequestFailed");
                return _result;
            }
            return RequestComplete(_result);
        }

        ArenaBattleTierBasic _prevTier = ArenaManager.GetArenaRating() > 0 ? ArenaManager.GetCurrentArenaTierBasic() : null;
        ArenaManager.SetOwnerArenaData(int.Parse(GetJsonToString(_json, "arena_rating")), int.Parse(GetJsonToString(_json, "arena_top_rating")),
            int.Parse(GetJsonToString(_json, "arena_rank")), int.Parse(GetJsonToString(_json, "win_count")), int.Parse(GetJsonToString(_json, "lose_count")),
            GetJsonToString(_json, "new_season") == "1");
        ArenaTournamentManager.IsExistTournamentReward = GetJsonToString(_json, "tournament_reward") == "1";
        UserDataManager.DailyData.SetArenaSword(int.Parse(GetJsonToString(_json, "arena_sword")));
        SetTournamentInfo(_json);

        ArenaBattleTierBasic _tier = ArenaManager.GetCurrentArenaTierBasic();
        if (_prevTier != null && _tier != null && _tier._tier > _prevTier._tier && FindObjectManager.instance != null)
        {
            GameObject _tierUpWindow = FindObjectManager.instance.GetObject("ArenaTierUpWindow");
            if (_tierUpWindow != null)
                _tierUpWindow.SetActive(true);
        }
        return _result;
    }

    /// <summary>
    /// The tournament's time (the seconds left until the entry week starts and ends, negative once
    /// passed) and the user's entry, when the reply brings them; without them the week stays free.
    /// </summary>
    private void SetTournamentInfo(JSONObject _json)
    {
        if (_json.GetField("tournament_end_remain_seconds") == null)
        {
            return;
        }
        ArenaTournamentManager.SetEntryWeekRemainSeconds(int.Parse(GetJsonToString(_json, "tournament_start_remain_seconds")),
            int.Parse(GetJsonToString(_json, "tournament_end_remain_seconds")));
        ArenaTournamentManager.ArenaTournamentInfo = new ArenaTournamentInfo(GetJsonToString(_json, "tournament_player") == "1",
            int.Parse(GetJsonToString(_json, "tournament_group_index")), int.Parse(GetJsonToString(_json, "tournament_first_group_index")),
            int.Parse(GetJsonToString(_json, "tournament_win_count")), int.Parse(GetJsonToString(_json, "tournament_rating")),
            int.Parse(GetJsonToString(_json, "tournament_rank")));
        ArenaTournamentManager.IsUpperRoundAdvance = GetJsonToString(_json, "tournament_upper_round_advance") == "1";
    }
}
