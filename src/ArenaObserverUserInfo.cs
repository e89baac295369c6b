using System.Collections.Generic;

/// <summary>
/// One side of a watched tournament match: the player's name and the deck it plays (the rank,
/// rating and leader that the reply also gives are shown by nothing here).
/// </summary>
public class ArenaObserverUserInfo
{
    private string _name = string.Empty;
    private List<SimpleBattleData> _usableDeckList = new List<SimpleBattleData>();

    public string Name { get { return _name; } }

    public void Clear()
    {
        SetInfo(0, string.Empty, 0, 0, 0, 0, 0, 0);
        _usableDeckList.Clear();
        FixedCharCount = 0;
    }

    public void SetInfo(uint _ownerIndex, string _name, int _rank, int _rating, short _level, int _leaderCode, int _leaderFrameCode, int _leaderCostumeCode)
    {
        this._name = _name;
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
