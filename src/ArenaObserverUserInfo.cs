using System.Collections.Generic;

/// <summary>
/// One side of a watched tournament match: the player and the deck it plays.
/// </summary>
public class ArenaObserverUserInfo
{
    private uint _ownerIndex = 0;
    private string _name = string.Empty;
    private int _rank = 0;
    private int _rating = 0;
    private short _level = 0;
    private int _leaderCode = 0;
    private int _leaderFrameCode = 0;
    private int _leaderCostumeCode = 0;
    private List<SimpleBattleData> _usableDeckList = new List<SimpleBattleData>();

    public uint OwnerIndex { get { return _ownerIndex; } }
    public string Name { get { return _name; } }
    public int Rating { get { return _rating; } }

    public void Clear()
    {
        SetInfo(0, string.Empty, 0, 0, 0, 0, 0, 0);
        _usableDeckList.Clear();
        FixedCharCount = 0;
    }

    public void SetInfo(uint _ownerIndex, string _name, int _rank, int _rating, short _level, int _leaderCode, int _leaderFrameCode, int _leaderCostumeCode)
    {
        this._ownerIndex = _ownerIndex;
        this._name = _name;
        this._rank = _rank;
        this._rating = _rating;
        this._level = _level;
        this._leaderCode = _leaderCode;
        this._leaderFrameCode = _leaderFrameCode;
        this._leaderCostumeCode = _leaderCostumeCode;
    }

    public void ParseUsableDeck(string _deck)
    {
        _usableDeckList = ArenaManager.ParseUsableDeck(_deck);
    }

    public List<SimpleBattleData> GetUsableDeckList()
    {
        return _usableDeckList;
    }

    /// <summary>
    /// The units that this side has placed in the steps settled so far.
    /// </summary>
    public int FixedCharCount { get; set; }
}
