using System.Collections.Generic;

/// <summary>
/// The new star duel's weekly ban lists, from this week on, as the login reply gives them.
/// </summary>
public static class NewStarDuelManager
{
    public static List<NewStarDuelCharBanData> BanCharDataList = new List<NewStarDuelCharBanData>();

    /// <summary>
    /// Reads the reply's "new_star_duel_ban_list": one list of unique codes a week.
    /// </summary>
    public static void SetBanCharData(JSONObject _json)
    {
        BanCharDataList = new List<NewStarDuelCharBanData>();
        JSONObject _list = _json.GetField("new_star_duel_ban_list");
        if (_list == null)
        {
            return;
        }
        foreach (JSONObject _week in _list.list)
        {
            NewStarDuelCharBanData _data = new NewStarDuelCharBanData();
            foreach (JSONObject _code in _week.list)
            {
                _data.BanCharList.Add((int)_code.n);
            }
            BanCharDataList.Add(_data);
        }
    }
}
