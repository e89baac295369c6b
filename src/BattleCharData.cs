/// <summary>
/// A character set up for battle or for the character windows: code, level, skill level, the two
/// equipment slots, transcendence and costume.
/// </summary>
public class BattleCharData
{
    public int _code;
    public int _level;
    public int _skillLevel;
    public int _slot1;
    public int _slot2;
    public int _trans;
    public int _costumeCode;

    public BattleCharData(int _code, int _level, int _skillLevel, int _slot1, int _slot2, int _trans, int _costumeCode)
    {
        this._code = _code;
        this._level = _level;
        this._skillLevel = _skillLevel;
        this._slot1 = _slot1;
        this._slot2 = _slot2;
        this._trans = _trans;
        this._costumeCode = _costumeCode;
    }

    public CharBasic GetCharBasic()
    {
        return CharInfoData.GetCharBasicByCode(_code);
    }

    public CharDesignBasic GetCharDesignBasic()
    {
        return GetCharBasic().GetCharDesignBasic(_costumeCode);
    }

    /// <summary>
    /// The character as a deck holds it.
    /// </summary>
    public BattleCharData(SimpleBattleData _data) : this(_data._code, _data._level, _data._skillLevel, _data._slot1, _data._slot2, _data._selectedTrans, _data._costumeCode)
    {
    }

    /// <summary>
    /// Its place in a battle deck: the inventory index (0 for a friend's character), the grid
    /// position and the order it was placed in.
    /// </summary>
    public uint _battleInvenIndex;
    public int _gridIndex;
    public int _sequence;
    public bool _isFriend;

    public CharBasic GetChar()
    {
        return GetCharBasic();
    }

    public bool IsBattleCharByFriend()
    {
        return _isFriend;
    }

    public uint GetBattleInvenIndex()
    {
        return _battleInvenIndex;
    }

    public int GetGridIndex()
    {
        return _gridIndex;
    }

    public int GetSequence()
    {
        return _sequence;
    }
}
