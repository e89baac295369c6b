using System;

/// <summary>
/// Tells the server how the campaign stage being played ended (won or lost, and its stars). The
/// reply gives the campaign progress after it (with the chapter or season that the clear opened),
/// the gold, user and character experience, and the goods received, which join the user's data and
/// the battle's result data. (The first commit has the spin-off's clear request; this is the
/// season campaign's, in the same form.)
/// </summary>
public class UserCampaignStageClearRequest : WebRequestBasic
{
	public UserCampaignStageClearRequest(int _battleResult, int _star, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("userCampaignStageClear", _onDelegate)
	{
		CampaignModeBattleBasic _basic = BattlePlayManager.GetCampaignModeBattleBasic();
		_requestJson.AddField("season", _basic._seasonType.ToString());
		_requestJson.AddField("level", ((int)BattlePlayManager.GetCampaignStageLevel()).ToString());
		_requestJson.AddField("campaign_index", _basic._index.ToString());
		_requestJson.AddField("battle_result", _battleResult.ToString());
		_requestJson.AddField("star", _star.ToString());
	}

	public override int OnRequestParse(JSONObject _json)
	{
		int _result = Convert.ToInt32(GetJsonToString(_json, "result"));
		if (_result == 0)
		{
			UserCampaignManager.SetCampaignData(_json);
			int _gold = Convert.ToInt32(GetJsonToString(_json, "clear_gold"));
			uint _exp = Convert.ToUInt32(GetJsonToString(_json, "clear_exp"));
			int _charExp = Convert.ToInt32(GetJsonToString(_json, "clear_char_exp"));
			UserDataManager.UserData.AddGoldByClient(_gold);
			UserDataManager.UserData.AddExpByClient(_exp, false);
			BattlePlayManager.ResultData.SetCurrency(_gold, _exp, _charExp, 0, 0);
			JSONObject _rewardList = _json.GetField("reward_list");
			for (int i = 0; _rewardList != null && i < _rewardList.Count; ++i)
			{
				JSONObject _itemJson = _rewardList[i];
				RandomGoodsBasic _goods = new RandomGoodsBasic();
				uint _index = Convert.ToUInt32(GetJsonToString(_itemJson, "index"));
				_goods._type = Convert.ToInt32(GetJsonToString(_itemJson, "type"));
				_goods._code = Convert.ToInt32(GetJsonToString(_itemJson, "code"));
				_goods._count = Convert.ToInt32(GetJsonToString(_itemJson, "count"));
				UserDataManager.AddUserItemByClient(_index, _goods._type, _goods._code, _goods._count, false);
				BattlePlayManager.ResultData.AddGoodsBasic(_goods);
			}
		}
		return RequestComplete(_result);
	}
}
