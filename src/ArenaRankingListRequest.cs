/*
 * Requests a page of the current arena ranking, starting at a given rank, and on success fills
 * ModeTopRankingManager for mode 3 with three things. These are the season list, the previous
 * season's top player and the current rankings. The curr_season value from the reply keys both the
 * previous-top insert and the current entries. It can be raised while the season list is built.
 * When the local user's owner index appears in the page, ArenaManager's arena rank is updated as
 * well.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaRankingListRequest : WebRequestBasic {
    public ArenaRankingListRequest(int _startRank, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaRankingList", _onDelegate) {
        this._requestJson.AddField("start_rank", _startRank.ToString());
        // The page size is fixed at 256 entries whatever the caller wants.
        this._requestJson.AddField("list_count", 256.ToString());
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                int currSeason = System.Convert.ToInt32(this.GetJsonToString(_json, "curr_season"));
                int beforeSeason = System.Convert.ToInt32(this.GetJsonToString(_json, "before_season"));
                List<int> seasonList = new List<int>();
                // The local tournament info's season always goes in first, so any server season
                // equal to it is treated as a duplicate below.
                seasonList.Add(ArenaTournamentManager.ArenaTournamentInfo.SeasonIndex);
                JSONObject seasonListJson = _json.GetField("season_list");
                if (seasonListJson != null) {
                    // season_list arrives as comma-separated text; for example, "4,3" yields the
                    // two seasons 4 and 3.
                    string[] seasonTexts = this.GetJsonToString(_json, "season_list").Split(new char[] { ',' });
                    for (int i = 0; i < seasonTexts.Length; i++) {
                        int season = System.Convert.ToInt32(seasonTexts[i]);
                        // A duplicate season is pushed up by one, and currSeason is raised with
                        // it. Example: local season 5 and list "5,4": 5 is already present, so 6
                        // is added and currSeason rises by one; then 4 is added unchanged, giving
                        // [5,6,4].
                        if (seasonList.Contains(season)) {
                            currSeason++;
                            season++;
                        }
                        seasonList.Add(season);
                    }
                }
                ModeTopRankingManager.AddModeSeasonList(3, seasonList);
                JSONObject beforeTopRankJson = _json.GetField("before_top_rank");
                // The previous top entry is stored only when the object exists and carries
                // owner_index. Its rank is fixed at 1 and it holds beforeSeason, but it is
                // inserted under currSeason.
                if (beforeTopRankJson != null && beforeTopRankJson.GetField("owner_index") != null) {
                    ModeTopRankingManager.InsertModeTopRankingBeforInfo(3, currSeason, new ModeTopRankingBasic(TopRankingUIType.TRUT_SEASON_RANKING, TopRankingModeType.TRMT_RANK_ARENA_TOURNAMENT, TopRankingStateType.TRST_BEFORE, System.Convert.ToUInt32(this.GetJsonToString(beforeTopRankJson, "owner_index")), beforeSeason, System.Convert.ToInt32(this.GetJsonToString(beforeTopRankJson, "win_count")), 1, this.GetJsonToString(beforeTopRankJson, "user_id"), string.Empty, System.Convert.ToInt32(this.GetJsonToString(beforeTopRankJson, "user_level")), System.Convert.ToInt32(this.GetJsonToString(beforeTopRankJson, "user_rating")), System.Convert.ToInt32(this.GetJsonToString(beforeTopRankJson, "user_leader_code")), System.Convert.ToInt32(this.GetJsonToString(beforeTopRankJson, "leader_frame_code")), System.Convert.ToInt32(this.GetJsonToString(beforeTopRankJson, "leader_costume_code")), 0));
                }
                JSONObject rankListJson = _json.GetField("rank");
                if (rankListJson != null) {
                    for (int j = 0; j < rankListJson.Count; j++) {
                        JSONObject rankJson = rankListJson[j];
                        if (rankJson.GetField("owner_index") == null) {
                            continue;
                        }
                        uint ownerIndex = System.Convert.ToUInt32(this.GetJsonToString(rankJson, "owner_index"));
                        int userRank = System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_rank"));
                        // Comparing each owner index with the local user's is how ArenaManager
                        // learns the user's own rank from this page.
                        if (UserDataManager.UserData.GetUserIndex() == ownerIndex) {
                            ArenaManager.SetArenaRank(userRank);
                        }
                        // Current entries put 0 in the two slots that the per-season request fills
                        // with season and win_count. They pass user_prev_rank as the last
                        // argument, where the other requests pass 0.
                        ModeTopRankingManager.AddModeTopRanking(3, currSeason, new ModeTopRankingBasic(TopRankingUIType.TRUT_SEASON_RANKING, TopRankingModeType.TRMT_RANK_ARENA_TOURNAMENT, TopRankingStateType.TRST_CURRENT, ownerIndex, 0, 0, userRank, this.GetJsonToString(rankJson, "user_id"), string.Empty, System.Convert.ToInt16(this.GetJsonToString(rankJson, "user_level")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_rating")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_leader_code")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "leader_frame_code")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "leader_costume_code")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_prev_rank"))));
                    }
                }
                break;
            }
        }
        return base.RequestComplete(result);
    }
}
