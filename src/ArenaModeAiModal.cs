/*
 * Starts a PvE arena battle against an AI opponent picked from the list, and shows or hides the
 * opponent grid together with the modal. OnSelectAiBattle, sent by a grid row, first checks the
 * day's arena state and the player's arena energy, showing a message box if either fails.
 * Otherwise it hands the generated deck and seed to ArenaManager, fills the opponent's match data,
 * sets up the battle and loads the battle scene.
 */
using UnityEngine;

public class ArenaModeAiModal : MonoBehaviour
{
	public GameObject _objectGrid;
	
	void OnEnable()
	{
		_objectGrid.SetActive(true);
	}
	
	void OnDisable()
	{
		_objectGrid.SetActive(false);
	}

	void OnSelectAiBattle(ArenaAiItemData _data)
	{	
		// Any arena state other than 1 blocks the battle.
		if( GlobalDateManager.GetTodayArenaState() != 1)
		{
			if(FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1370), null, MsgBoxType.MSG_BASE, 0.0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}			
			
			return;
		}
		
		// 아레나 에너지 포인트 체크
		if( UserDataManager.DailyData.GetArenaSword() < ArenaBattleInfoData.Info._arenaEnergyPoint )
		{
			// Reached when the arena sword count is below the energy cost; holding exactly the
			// cost is enough to go on.
			if(FindObjectManager.instance != null)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(169), null, MsgBoxType.MSG_SHADOW_OK, 0.0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}
			return;
		}

		// 파라메터 맞추기
		ArenaBattleAIBasic _aiBasic = _data.GetAIBasic();
		
		// Start Pve Arena
		ArenaManager.SetMatchBattleVSMode(ArenaBattleMode.ABM_MODE1);
		
		// The seed comes from the same GetCreateSeed call the row used when building its deck.
		ArenaManager.SetArenaAIMatchData( ArenaAIModeType.AAMT_PVE_AI, _data.GetSimpleDeckData(), _aiBasic._code, _aiBasic.GetCreateSeed(ArenaAIModeType.AAMT_PVE_AI) );
	
		uint arenaMode = (uint)ArenaBattleMode.ABM_MODE1;
		int organization = ArenaManager.GetRandomTeam();
			
		// The opponent gets uint.MaxValue as its UID and zero or empty server, power, level, guild
		// and holy arms values; only the rating, name and leader code come from the stage.
		uint userUID = uint.MaxValue;
			
		CharBasic _leaderBasic;
			
		SimpleBattleData leaderBattleData = _data.GetLeaderBattleData();
		
		_leaderBasic = leaderBattleData.GetCharBasic();
	
		int rating = _aiBasic._aiStageRating; // ap
		string name = _aiBasic._stageName;
		short serverID = 0;
		int fightPower = 0;

		int leaderCharCode = _leaderBasic._code;
		int leaderLevel = 0;
		string guildRank = string.Empty;
		int leaderHolyArmsLevel = 0;
			
		ArenaManager.SetArenaMatchData( arenaMode, organization, userUID, rating, name, serverID, fightPower, leaderCharCode, leaderLevel, guildRank, leaderHolyArmsLevel );
			
        GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._arenaMatchingOK);
		
		// The map index, mode, play data and battle start are all set before the scene load, which
		// reads the background map index back.
		BattlePlayManager.SetBackgroundMapIndex( ArenaBattleInfoData.GetArenaBattleAIBasicList()._arenaBattleMapIndex );
		BattlePlayManager.SetBattleModeType( BattleModeType.BATTLE_MODE_AI_ARENA, true);

		BattlePlayManager.SetPlayDataByArena();
		BattlePlayManager.StartBattle();

		LoadingManager.LoadLevelAsync(LoadingManager.LevelType.LT_BATTLE_VIEW, BackgroundMapData.GetUiMapPath(BattlePlayManager.GetBackgroundMapIndex()));
	}
}
