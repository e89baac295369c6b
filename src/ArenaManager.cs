using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The session's arena data: rating, tier, wins and losses, the season's phase, the usable
/// characters, and the match about to be played.
/// </summary>
public static class ArenaManager
{
    private static int _arenaRating = 0;
    private static int _arenaTopRating = 0;
    private static int _arenaRank = 0;
    private static int _totalWinCount = 0;
    private static int _totalLoseCount = 0;
    private static bool _isNewSeason = false;

    private static int _phase = 0;
    private static bool _isPhaseOpen = false;
    private static bool _isNewPhaseRanking = false;

    /// <summary>
    /// Inventory indexes of the characters saved for the arena.
    /// </summary>
    private static List<uint> _usableCharList = new List<uint>();

    private static ArenaBattleMode _matchBattleVSMode = ArenaBattleMode.ABM_MODE1;
    private static ArenaAIModeType _matchAIModeType = ArenaAIModeType.AAMT_PVE_AI;
    private static List<SimpleBattleData> _matchAIDeckList = new List<SimpleBattleData>();
    private static int _matchAICode = 0;
    private static int _matchAISeed = 0;

    private static uint _matchArenaMode = 0;
    private static int _matchOrganization = 0;
    private static uint _matchUserUID = 0;
    private static int _matchRating = 0;
    private static string _matchName = string.Empty;
    private static int _matchLeaderCharCode = 0;

    public static void SetOwnerArenaData(int _rating, int _topRating, int _rank, int _winCount, int _loseCount, bool _newSeason)
    {
        _arenaRating = _rating;
        _arenaTopRating = _topRating;
        _arenaRank = _rank;
        _totalWinCount = _winCount;
        _totalLoseCount = _loseCount;
        _isNewSeason = _newSeason;
    }

    public static int GetArenaRating()
    {
        return _arenaRating;
    }

    public static int GetArenaTopRating()
    {
        return _arenaTopRating;
    }

    public static int GetArenaRank()
    {
        return _arenaRank;
    }

    public static int GetTotalWinCount()
    {
        return _totalWinCount;
    }

    public static int GetTotalLoseCount()
    {
        return _totalLoseCount;
    }

    public static bool IsNewSeason()
    {
        return _isNewSeason;
    }

    /// <summary>
    /// The tier of the current rating, or null below the first tier.
    /// </summary>
    public static ArenaBattleTierBasic GetCurrentArenaTierBasic()
    {
        return ArenaBattleInfoData.GetTierBasicByRating(_arenaTopRating, _arenaRating);
    }

    public static void SetPhaseInfo(int _phaseIndex, bool _isOpen, bool _newPhaseRanking)
    {
        _phase = _phaseIndex;
        _isPhaseOpen = _isOpen;
        _isNewPhaseRanking = _newPhaseRanking;
    }

    public static int GetPhase()
    {
        return _phase;
    }

    public static bool IsPhaseOpen()
    {
        return _isPhaseOpen;
    }

    public static bool IsNewPhaseRanking()
    {
        return _isNewPhaseRanking;
    }

    /// <summary>
    /// Matches are played while a phase of the season is open and after the usable characters are
    /// saved; otherwise false, with a box that says which unless told not to show it.
    /// </summary>
    public static bool IsAbleMatching(bool _isShowMessage = true)
    {
        int _textIndex = 0;
        if (!_isPhaseOpen)
            _textIndex = 8803;
        else if (_usableCharList.Count == 0)
            _textIndex = 8804;
        if (_textIndex == 0)
            return true;

        if (_isShowMessage && FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(_textIndex), null, MsgBoxType.MSG_SHADOW_OK));
        }
        return false;
    }

    /// <summary>
    /// True when enough usable characters are saved to attack with.
    /// </summary>
    public static bool IsAbleAttackCharCheck()
    {
        return _usableCharList.Count >= ArenaBattleInfoData.Info._minUsableCharCount;
    }

    /// <summary>
    /// Reads the list in the form that the save request writes: each inventory index followed by
    /// "*", as in "3*7*"; an empty text gives an empty list.
    /// </summary>
    public static void SetUsableCharList(string _list)
    {
        _usableCharList = CharDeckManager.GetDeckListByString(_list);
    }

    public static List<uint> GetUsableCharList()
    {
        return _usableCharList;
    }

    public static void SetMatchBattleVSMode(ArenaBattleMode _mode)
    {
        _matchBattleVSMode = _mode;
    }

    public static void SetArenaAIMatchData(ArenaAIModeType _modeType, List<SimpleBattleData> _deckList, int _code, int _seed)
    {
        _matchAIModeType = _modeType;
        _matchAIDeckList = _deckList;
        _matchAICode = _code;
        _matchAISeed = _seed;
    }

    /// <summary>
    /// The side that the user plays: 0 or 1, at random.
    /// </summary>
    public static int GetRandomTeam()
    {
        return UnityEngine.Random.Range(0, 2);
    }

    public static void SetArenaMatchData(uint _arenaMode, int _organization, uint _userUID, int _rating, string _name, short _serverID,
        int _fightPower, int _leaderCharCode, int _leaderLevel, string _guildRank, int _leaderHolyArmsLevel)
    {
        _matchArenaMode = _arenaMode;
        _matchOrganization = _organization;
        _matchUserUID = _userUID;
        _matchRating = _rating;
        _matchName = _name;
        _matchLeaderCharCode = _leaderCharCode;
    }

    public static List<SimpleBattleData> GetMatchAIDeckList()
    {
        return _matchAIDeckList;
    }

    public static int GetMatchAISeed()
    {
        return _matchAISeed;
    }

    public static int GetMatchOrganization()
    {
        return _matchOrganization;
    }

    public static string GetMatchName()
    {
        return _matchName;
    }

    public static int GetMatchRating()
    {
        return _matchRating;
    }

    /// <summary>
    /// A tournament match that the server paired: the battle room, the user's side, and the
    /// opponent (owner index, rating, name, leader); the battle server's address and the watchers
    /// are the battle's own.
    /// </summary>
    public static void SetArenaMatchData(uint _roomIndex, TeamType _ownerTeam, uint _enemyIndex, int _enemyRating, string _enemyName, short _enemyLevel,
        int _enemyRank, int _enemyLeaderCode, int _leaderFrameCode, string _serverIp, int _serverPort, int _observerCount)
    {
        _matchArenaMode = _roomIndex;
        _matchOrganization = (int)_ownerTeam;
        _matchUserUID = _enemyIndex;
        _matchRating = _enemyRating;
        _matchName = _enemyName;
        _matchLeaderCharCode = _enemyLeaderCode;
    }

    /// <summary>
    /// The opponent's deck as the server writes it becomes the match's enemy deck.
    /// </summary>
    public static void ParseEnemyUsableDeck(string _deck)
    {
        _matchAIDeckList = ParseUsableDeck(_deck);
    }

    /// <summary>
    /// A deck as the server writes it: nine '*'-separated numbers a character (code, level,
    /// battle power, health, class, the three slots, the costume).
    /// </summary>
    public static List<SimpleBattleData> ParseUsableDeck(string _deck)
    {
        List<SimpleBattleData> _deckList = new List<SimpleBattleData>();
        string[] _fieldList = _deck.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i + 8 < _fieldList.Length; i += 9)
        {
            _deckList.Add(new SimpleBattleData(Convert.ToInt32(_fieldList[i]), Convert.ToInt16(_fieldList[i + 1]), Convert.ToInt32(_fieldList[i + 2]),
                Convert.ToInt32(_fieldList[i + 3]), Convert.ToInt32(_fieldList[i + 4]), 0, 0, Convert.ToInt32(_fieldList[i + 5]),
                Convert.ToInt32(_fieldList[i + 6]), Convert.ToInt32(_fieldList[i + 7]), Convert.ToInt32(_fieldList[i + 8]), false, 0, 0));
        }
        return _deckList;
    }
}
