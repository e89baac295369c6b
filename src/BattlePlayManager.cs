using System.Collections.Generic;

/// <summary>
/// The battle being played: its mode, the play data that each way into a battle sets (the arena's
/// match, a campaign or spin-off stage, a watched or recorded match), and what the battle scene
/// reports back (the winner, the characters on the field, the result).
/// </summary>
public static class BattlePlayManager
{
    private static BattleModeType _battleModeType = BattleModeType.BATTLE_MODE_NONE;
    private static int _backgroundMapIndex = 0;
    private static bool _isBattleStart = false;
    private static List<uint> _ownerInvenIndexList = new List<uint>();
    private static List<SimpleBattleData> _enemyDeckList = new List<SimpleBattleData>();
    private static int _ownerTeam = 0;
    private static int _battleSeed = 0;
    private static TerritoryInvenBasic _territoryInvenBasic = null;
    private static CampaignModeBattleBasic _campaignModeBattleBasic = null;
    private static StageLevelValue _campaignStageLevel = StageLevelValue.SLV_LEVEL0;
    private static int _enemyBattleIndex = 0;
    private static int _enemyBattleLevel = 0;
    private static float _simulationSeconds = 0f;
    private static List<SimpleBattleData> _ownerDeckList = new List<SimpleBattleData>();
    private static CampaignSpinoffBattleBasic _campaignSpinoffBattleBasic = null;
    private static BattlePlayData _ownerPlayData = new BattlePlayData();

    /// <summary>
    /// What the battle's end brought; the clear reply fills it.
    /// </summary>
    public static ResultData ResultData = new ResultData();

    private static bool _isBattlePlay = true;
    private static ResultType _winTeam = ResultType.RESULT_NONE;
    private static BattlePlayStateType _battlePlayStateType = BattlePlayStateType.BPST_NONE;
    private static List<BattleCharData> _ownerBattleCharList = new List<BattleCharData>();
    public const int DEFAULT_DECK_CHAR_COUNT_LIMIT = 5;
    private static ArenaBattleHistoryBasic _arenaBattleHistoryBasic = null;
    private static BattlePlayData[] _playDataList = { new BattlePlayData(TeamType.TEAM_BLUE), new BattlePlayData(TeamType.TEAM_RED) };

    public static bool IsArenaTournamentMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT;
    }

    /// <summary>
    /// The mode, and whether the battle is played by the user (false for a replay or a simulation).
    /// </summary>
    public static void SetBattleModeType(BattleModeType _modeType, bool _isPlay)
    {
        _battleModeType = _modeType;
        _isBattleStart = false;
        _isBattlePlay = _isPlay;
    }

    public static BattleModeType GetBattleModeType()
    {
        return _battleModeType;
    }

    public static void SetBackgroundMapIndex(int _index)
    {
        _backgroundMapIndex = _index;
    }

    public static int GetBackgroundMapIndex()
    {
        return _backgroundMapIndex;
    }

    /// <summary>
    /// The arena match that ArenaManager holds becomes the play data: the user's usable characters
    /// against the opponent's deck, the user's side, and the seed that the battle draws from.
    /// </summary>
    public static void SetPlayDataByArena()
    {
        _ownerInvenIndexList = new List<uint>(ArenaManager.GetUsableCharList());
        _enemyDeckList = new List<SimpleBattleData>(ArenaManager.GetMatchAIDeckList());
        _ownerTeam = ArenaManager.GetMatchOrganization();
        _battleSeed = ArenaManager.GetMatchAISeed();
    }

    public static List<uint> GetOwnerInvenIndexList()
    {
        return _ownerInvenIndexList;
    }

    public static List<SimpleBattleData> GetEnemyDeckList()
    {
        return _enemyDeckList;
    }

    public static int GetBattleSeed()
    {
        return _battleSeed;
    }

    /// <summary>
    /// Marks the play data as a battle to play.
    /// </summary>
    public static void StartBattle()
    {
        _isBattleStart = true;
    }

    public static bool IsBattleStart()
    {
        return _isBattleStart;
    }

    /// <summary>
    /// The territory that the battle is for.
    /// </summary>
    public static void SetTerritoryInvenBasic(TerritoryInvenBasic _basic)
    {
        _territoryInvenBasic = _basic;
    }

    public static TerritoryInvenBasic GetTerritoryInvenBasic()
    {
        return _territoryInvenBasic;
    }

    /// <summary>
    /// The campaign stage chosen in its season's selected level becomes the play data: the stage,
    /// the level, and that level's enemy formation and battle level; the arena's opponent is
    /// cleared.
    /// </summary>
    public static void SetPlayDataByCampaignSelecter(CampaignModeBattleBasic _basic)
    {
        _campaignModeBattleBasic = _basic;
        _campaignStageLevel = UserCampaignManager.GetSelectChapterLevel(_basic._seasonType);
        _enemyBattleIndex = _basic.GetBattleIndex(_campaignStageLevel);
        _enemyBattleLevel = _basic.GetBattleLevel(_campaignStageLevel);
        _enemyDeckList = new List<SimpleBattleData>();
        _ownerTeam = (int)TeamType.TEAM_BLUE;
    }

    public static CampaignModeBattleBasic GetCampaignModeBattleBasic()
    {
        return _campaignModeBattleBasic;
    }

    public static StageLevelValue GetCampaignStageLevel()
    {
        return _campaignStageLevel;
    }

    public static int GetEnemyBattleIndex()
    {
        return _enemyBattleIndex;
    }

    public static int GetEnemyBattleLevel()
    {
        return _enemyBattleLevel;
    }

    /// <summary>
    /// The seconds of battle that are simulated before the battle shows (0 to play it from the
    /// start).
    /// </summary>
    public static void SetSimulationSeconds(float _seconds)
    {
        _simulationSeconds = _seconds;
    }

    /// <summary>
    /// A watched tournament match becomes the play data: the blue side's deck in the owner's
    /// place, the red side as the enemy, the user plays neither.
    /// </summary>
    public static void SetPlayDataByArenaObserver()
    {
        _ownerInvenIndexList = new List<uint>();
        _ownerDeckList = new List<SimpleBattleData>(ArenaObserverManager.BlueUserInfo.GetUsableDeckList());
        _enemyDeckList = new List<SimpleBattleData>(ArenaObserverManager.RedUserInfo.GetUsableDeckList());
        _ownerTeam = (int)TeamType.TEAM_BLUE;
    }

    /// <summary>
    /// The owner side's deck when it is not the user's own characters (a watched match).
    /// </summary>
    public static List<SimpleBattleData> GetOwnerDeckList()
    {
        return _ownerDeckList;
    }

    /// <summary>
    /// The spin-off stage becomes the play data: the stage, its enemy formation and battle level,
    /// an empty deck for the user to fill and an empty result; the arena's opponent is cleared.
    /// </summary>
    public static void SetPlayDataByCampaignSpinoffSelecter(CampaignSpinoffBattleBasic _basic)
    {
        _campaignSpinoffBattleBasic = _basic;
        _enemyBattleIndex = _basic.GetBattleIndex();
        _enemyBattleLevel = _basic.GetBattleLevel();
        _enemyDeckList = new List<SimpleBattleData>();
        _ownerTeam = (int)TeamType.TEAM_BLUE;
        _ownerPlayData = new BattlePlayData();
        ResultData = new ResultData();
    }

    public static CampaignSpinoffBattleBasic GetCampaignSpinoffBattleBasic()
    {
        return _campaignSpinoffBattleBasic;
    }

    public static bool IsCampaignSpinoffBattleMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_CAMPAIGN_SPINOFF;
    }

    /// <summary>
    /// The user's side of the battle being set up.
    /// </summary>
    public static BattlePlayData GetOwnerPlayData()
    {
        return _ownerPlayData;
    }

    /// <summary>
    /// The side that the user plays: blue, or red when the arena match puts the user there.
    /// </summary>
    public static TeamType GetOwnerTeam()
    {
        return (TeamType)_ownerTeam;
    }

    public static void SetWinTeam(ResultType _resultType)
    {
        _winTeam = _resultType;
    }

    public static ResultType GetWinTeam()
    {
        return _winTeam;
    }

    public static bool IsOwnerWin()
    {
        if (GetOwnerTeam() == TeamType.TEAM_RED)
        {
            return _winTeam == ResultType.RESULT_RED_WIN;
        }
        return _winTeam == ResultType.RESULT_BLUE_WIN;
    }

    /// <summary>
    /// A battle that the user only watches (a tournament match observed) ends without a winner
    /// for the user: its result is the battle's end.
    /// </summary>
    public static bool IsGameResultBattleEnd()
    {
        return _isBattlePlay == false;
    }

    public static void SetBattlePlayStateType(BattlePlayStateType _stateType)
    {
        _battlePlayStateType = _stateType;
    }

    /// <summary>
    /// The user's characters on the field, as the battle scene set them up.
    /// </summary>
    public static void SetOwnerBattleCharList(List<BattleCharData> _list)
    {
        _ownerBattleCharList = _list;
    }

    public static List<BattleCharData> GetOwnerBattleCharList()
    {
        return _ownerBattleCharList;
    }

    public static bool IsArenaBattleMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_AI_ARENA || _battleModeType == BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT;
    }

    public static bool IsCampaignBattleModeAllSeason()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON1 || _battleModeType == BattleModeType.BATTLE_MODE_CAMPAIGN_SEASON2;
    }

    public static bool IsArenaTournamentObserverMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT_OBSERVER;
    }

    public static bool IsEscortMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_ESCORT;
    }

    public static bool IsTerritorialHistory()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_TERRITORIAL_HISTORY;
    }

    public static bool IsDevilCastleMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_DEVIL_CASTLE;
    }

    public static bool IsDuelBattleSettingMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_DUEL_SETTING;
    }

    public static bool IsNewStarDuelSettingMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_NEW_STAR_DUEL_SETTING;
    }

    public static bool IsGuildDeckSetting()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_GUILD_DECK_SETTING;
    }

    public static bool IsGuildWar()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_GUILD_WAR;
    }

    public static bool IsPartyRaidMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_PARTY_RAID;
    }

    public static bool IsSpecialTotalMode()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_SPECIAL_TOTAL;
    }

    public static bool IsTerritorialDefenceAllocate()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_TERRITORIAL_DEFENCE_ALLOCATE;
    }

    public static bool IsTerritorialDefenceRelocate()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_TERRITORIAL_DEFENCE_RELOCATE;
    }

    public static bool IsTerritorialExpansion()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_TERRITORIAL_EXPANSION;
    }

    public static bool IsWorldBossOrTraing()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_WORLD_BOSS || _battleModeType == BattleModeType.BATTLE_MODE_TRAINING;
    }

    /// <summary>
    /// How many characters the deck may hold in this battle: a stage's own limit when its table
    /// sets one, otherwise the deck's five places.
    /// </summary>
    public static int GetMaxDeckCharCountLimit()
    {
        int _limit = 0;
        if (IsCampaignSpinoffBattleMode() && _campaignSpinoffBattleBasic != null)
        {
            _limit = _campaignSpinoffBattleBasic._charSelectLimit;
        }
        else if (IsCampaignBattleModeAllSeason() && _campaignModeBattleBasic != null)
        {
            _limit = _campaignModeBattleBasic._charSelectLimit;
        }
        return _limit > 0 ? _limit : DEFAULT_DECK_CHAR_COUNT_LIMIT;
    }

    /// <summary>
    /// An arena battle with placing turns: against the AI, a tournament match, or one watched.
    /// </summary>
    public static bool IsArena()
    {
        return IsArenaBattleMode() || IsArenaTournamentObserverMode();
    }

    public static bool IsArenaHistory()
    {
        return _battleModeType == BattleModeType.BATTLE_MODE_ARENA_HISTORY || _battleModeType == BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT_HISTORY;
    }

    /// <summary>
    /// Clears the play data before a new battle is set up.
    /// </summary>
    public static void Initialize()
    {
        _isBattleStart = false;
        _ownerInvenIndexList = new List<uint>();
        _ownerDeckList = new List<SimpleBattleData>();
        _enemyDeckList = new List<SimpleBattleData>();
        _ownerTeam = (int)TeamType.TEAM_BLUE;
        _arenaBattleHistoryBasic = null;
        _playDataList = new BattlePlayData[] { new BattlePlayData(TeamType.TEAM_BLUE), new BattlePlayData(TeamType.TEAM_RED) };
        ResultData = new ResultData();
    }

    /// <summary>
    /// A recorded arena match becomes the play data: both sides start with empty decks that the
    /// replay fills pick by pick; the user watches from the blue side.
    /// </summary>
    public static void SetPlayDataArenaBattleHistory(ArenaBattleHistoryBasic _basic)
    {
        _arenaBattleHistoryBasic = _basic;
        _ownerTeam = (int)TeamType.TEAM_BLUE;
        _playDataList = new BattlePlayData[] { new BattlePlayData(TeamType.TEAM_BLUE), new BattlePlayData(TeamType.TEAM_RED) };
    }

    public static ArenaBattleHistoryBasic GetArenaBattleHistoryBasic()
    {
        return _arenaBattleHistoryBasic;
    }

    /// <summary>
    /// The side's deck being set up.
    /// </summary>
    public static BattlePlayData GetPlayData(TeamType _teamType)
    {
        return _playDataList[(int)_teamType];
    }
}
