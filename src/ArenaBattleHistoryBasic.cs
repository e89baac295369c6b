using System;
using System.Collections.Generic;

/// <summary>
/// A recorded arena match as the history list gives it: the log type (1 arena, 2 tournament), both
/// players with their rank, rating and usable characters, the winner, and the step where the
/// match ended (-1 for a match played to its end). The record request adds the picks of both
/// sides (their order and grid positions), the battle's seed and the rules' version.
/// </summary>
public class ArenaBattleHistoryBasic
{
    private ulong _historyIndex;
    private int _battleLogType;
    private string _blueID;
    private string _redID;
    private int _blueRank;
    private int _redRank;
    private int _blueRating;
    private int _redRating;
    private TeamType _winTeam;
    private int _stepType;
    private List<SimpleBattleData> _blueUsableCharList;
    private List<SimpleBattleData> _redUsableCharList;
    private List<SimpleBattleData> _blueBattleDeck = new List<SimpleBattleData>();
    private List<SimpleBattleData> _redBattleDeck = new List<SimpleBattleData>();
    private bool _isDBDeckRequest = true;
    private bool _isDBDeckDelete = false;
    private int _randSeed;
    private int _battleBalanceVersion;

    public ArenaBattleHistoryBasic(JSONObject _json)
    {
        _historyIndex = Convert.ToUInt64(WebRequestBasic.GetJsonToString(_json, "history_index"));
        _battleLogType = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "battle_log_type"));
        _blueID = WebRequestBasic.GetJsonToString(_json, "blue_id");
        _redID = WebRequestBasic.GetJsonToString(_json, "red_id");
        _blueRank = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "blue_rank"));
        _redRank = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "red_rank"));
        _blueRating = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "blue_rating"));
        _redRating = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "red_rating"));
        _winTeam = (TeamType)Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "win_team"));
        _stepType = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "step_type"));
        _blueUsableCharList = ArenaManager.ParseUsableDeck(WebRequestBasic.GetJsonToString(_json, "blue_usable_deck"));
        _redUsableCharList = ArenaManager.ParseUsableDeck(WebRequestBasic.GetJsonToString(_json, "red_usable_deck"));
    }

    public ulong HistoryIndex { get { return _historyIndex; } }
    public string BlueID { get { return _blueID; } }
    public string RedID { get { return _redID; } }
    public int BlueRank { get { return _blueRank; } }
    public int RedRank { get { return _redRank; } }
    public int BlueRating { get { return _blueRating; } }
    public int RedRating { get { return _redRating; } }
    public TeamType WinTeam { get { return _winTeam; } }
    public int StepType { get { return _stepType; } }
    public int RandSeed { get { return _randSeed; } }
    public int BattleBalanceVersion { get { return _battleBalanceVersion; } }

    public bool IsTournamentMode()
    {
        return _battleLogType == 2;
    }

    /// <summary>
    /// True while the picks are still to be asked from the server.
    /// </summary>
    public bool IsDBDeckRequest()
    {
        return _isDBDeckRequest;
    }

    /// <summary>
    /// True when the server no longer keeps the match's picks.
    /// </summary>
    public bool IsDBDeckDelete()
    {
        return _isDBDeckDelete;
    }

    public List<SimpleBattleData> GetBlueUsableCharList()
    {
        return _blueUsableCharList;
    }

    public List<SimpleBattleData> GetRedUsableCharList()
    {
        return _redUsableCharList;
    }

    public List<SimpleBattleData> GetBlueBattleDeck()
    {
        return _blueBattleDeck;
    }

    public List<SimpleBattleData> GetRedBattleDeck()
    {
        return _redBattleDeck;
    }

    /// <summary>
    /// The record's reply: each side's picks as "code*level*position*sequence*" for each character,
    /// the seed, the rules' version, and whether the picks were deleted.
    /// </summary>
    public void SetBattleRecord(JSONObject _json)
    {
        _isDBDeckRequest = false;
        _isDBDeckDelete = WebRequestBasic.GetJsonToString(_json, "deck_delete") == "1";
        _blueBattleDeck = ParseBattleDeck(WebRequestBasic.GetJsonToString(_json, "blue_battle_deck"));
        _redBattleDeck = ParseBattleDeck(WebRequestBasic.GetJsonToString(_json, "red_battle_deck"));
        _randSeed = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "rand_seed"));
        _battleBalanceVersion = Convert.ToInt32(WebRequestBasic.GetJsonToString(_json, "battle_balance_version"));
    }

    static List<SimpleBattleData> ParseBattleDeck(string _deck)
    {
        List<SimpleBattleData> _deckList = new List<SimpleBattleData>();
        string[] _fieldList = _deck.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i + 3 < _fieldList.Length; i += 4)
        {
            SimpleBattleData _data = new SimpleBattleData();
            _data._code = Convert.ToInt32(_fieldList[i]);
            _data._level = Convert.ToInt16(_fieldList[i + 1]);
            _data._position = Convert.ToInt32(_fieldList[i + 2]);
            _data._sequence = Convert.ToInt32(_fieldList[i + 3]);
            _deckList.Add(_data);
        }
        return _deckList;
    }
}
