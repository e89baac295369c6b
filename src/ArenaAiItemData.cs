/*
 * Pairs one AI opponent definition with a generated deck and that deck's strongest entry. The
 * constructor builds the deck once from the opponent's gen value, PvE seed and deck index, then
 * keeps as leader the entry with the highest GetSimpleCharacterValue. The getters return those
 * same objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaAiItemData
{
	ArenaBattleAIBasic _aibasic;
	
	SimpleBattleData _leaderBattleData;
	
	List<SimpleBattleData> _battleDeck = new List<SimpleBattleData>();

	public ArenaAiItemData(ArenaBattleAIBasic _basic)
	{
		_aibasic = _basic;
		_battleDeck = BattleDeckGeneratorData.GetGeneratorDeckList( (int)FESTIVAL_MODE_TYPE.FMT_PVP_ARENA ,_aibasic._genValue, _aibasic.GetCreateSeed( ArenaAIModeType.AAMT_PVE_AI ), _aibasic._battleDeckGenCharXmlIndex );
		
		_leaderBattleData = new SimpleBattleData();
		
		for(int i = 0; i < _battleDeck.Count; ++i)
		{
			// The comparison is strictly greater, so on a tie the earliest entry wins. With an
			// empty deck, the leader stays a fresh SimpleBattleData.
			if(_leaderBattleData.GetSimpleCharacterValue() < _battleDeck[i].GetSimpleCharacterValue())
			{
				_leaderBattleData = _battleDeck[i];
			}
		}
	}
	
	public List<SimpleBattleData> GetSimpleDeckData()
	{
		return _battleDeck;
	}
	
	public ArenaBattleAIBasic GetAIBasic()
	{
		return _aibasic;
	}
	
	public SimpleBattleData GetLeaderBattleData()
	{
		return _leaderBattleData;
	}
}
