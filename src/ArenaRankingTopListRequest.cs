/*
 * Fetches the arena first-place list and rebuilds mode 3's first-ranking data from it. Existing
 * target info is cleared first, then each child with an owner_index becomes an entry. Ranks are
 * computed locally from win counts, not read from the reply. The whole list is handed to
 * AddModeTop1stRanking in one call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaRankingTopListRequest : WebRequestBasic {
    public ArenaRankingTopListRequest(WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaRankingTopList", _onDelegate) {
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                // Clearing happens only on success, so a failed request leaves the previous data
                // in place.
                ModeTopRankingManager.Clear1sdTargetModeInfo(3);
                List<ModeTopRankingBasic> modeTopRankingBasics = new List<ModeTopRankingBasic>();
                int rank = 0;
                int position = 0;
                // Starting at int.MaxValue makes sure the first counted entry always gets rank 1.
                int prevWinCount = int.MaxValue;
                for (int i = 0; i < _json.Count; i++) {
                    JSONObject rankJson = _json[i];
                    if (rankJson.GetField("owner_index") == null) {
                        continue;
                    }
                    position++;
                    int winCount = System.Convert.ToInt32(this.GetJsonToString(rankJson, "win_count"));
                    // Rank changes only when the win count falls below the previous entry's, so
                    // ties share the first tied position. Example: win counts 10, 10, 8 give ranks
                    // 1, 1, 3. A count higher than the previous one keeps the previous rank.
                    if (prevWinCount > winCount) {
                        rank = position;
                    }
                    prevWinCount = winCount;
                    modeTopRankingBasics.Add(new ModeTopRankingBasic(TopRankingUIType.TRUT_1st_RANKING, TopRankingModeType.TRMT_RANK_ARENA_TOURNAMENT, TopRankingStateType.TRST_CURRENT, System.Convert.ToUInt32(this.GetJsonToString(rankJson, "owner_index")), 0, winCount, rank, this.GetJsonToString(rankJson, "user_id"), string.Empty, System.Convert.ToInt16(this.GetJsonToString(rankJson, "user_level")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_rating")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "user_leader_code")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "leader_frame_code")), System.Convert.ToInt32(this.GetJsonToString(rankJson, "leader_costume_code")), 0));
                }
                ModeTopRankingManager.AddModeTop1stRanking(3, modeTopRankingBasics);
                break;
            }
        }
        return base.RequestComplete(result);
    }
}
