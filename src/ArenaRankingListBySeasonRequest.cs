/*
 * Fetches one arena tournament season's ranking record and stores it under mode 3 and that season
 * in ModeTopRankingManager. The reply is treated as a flat JSON container. Each child that has an
 * owner_index becomes a TRST_RECORD ranking entry. After all entries are added, the season's list
 * is sorted once. A non-zero result skips all storage and goes straight to RequestComplete.
 */
using System;
using UnityEngine;

public class ArenaRankingListBySeasonRequest : WebRequestBasic {
    private int _season;

    /// <summary>
    /// The season is kept in a field because OnRequestParse needs it as the storage key and as the
    /// entry's season value, not only for the request body.
    /// </summary>
    public ArenaRankingListBySeasonRequest(int _season, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaRankingListBySeason", _onDelegate) {
        this._season = _season;
        this._requestJson.AddField("season", this._season.ToString());
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                // Walks the top-level children of the reply. The scalar fields, such as result,
                // have no owner_index, so the check below drops them and only ranking objects are
                // stored.
                for (int i = 0; i < _json.Count; i++) {
                    JSONObject rankJson = _json[i];
                    if (rankJson.GetField("owner_index") == null) {
                        continue;
                    }
                    ModeTopRankingManager.AddModeTopRanking(3, this._season, new ModeTopRankingBasic(TopRankingUIType.TRUT_SEASON_RANKING, TopRankingModeType.TRMT_RANK_ARENA_TOURNAMENT, TopRankingStateType.TRST_RECORD, System.Convert.ToUInt32(this.GetJsonToString(rankJson, "owner_index")), this._season, System.Convert.ToInt32(this.GetJsonToString(rankJson, "win_count")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_rank")), this.GetJsonToString(rankJson, "user_id"), string.Empty, System.Convert.ToInt16(this.GetJsonToString(rankJson, "user_level")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_rating")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_leader_code")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "leader_frame_code")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "leader_costume_code")), 0));
                }
                // Sorting runs once after every entry is added, so the stored order comes from
                // SortRankingList and not from the order the server sent.
                ModeTopRankingManager.SortRankingList(3, this._season);
                break;
            }
        }
        return base.RequestComplete(result);
    }
}
