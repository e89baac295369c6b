/// <summary>
/// A character as a deck holds it: code, level, skill level, slots, costume and deck position (the
/// stats that the server also sends are not kept: nothing here reads them).
/// </summary>
public class SimpleBattleData
{
    public int _code;
    public short _level;
    public int _skillLevel;
    public int _slot1;
    public int _slot2;
    public int _costumeCode;
    public uint _guid;
    public int _selectedTrans;
    public int _position;
    /// <summary>
    /// The character's place in its side's pick order (a recorded match's deck).
    /// </summary>
    public int _sequence;

    public SimpleBattleData()
    {
    }

    public SimpleBattleData(int _code, short _level, int _battlePower, int _health, int _class, int _element, int _skillLevel,
        int _slot1, int _slot2, int _slot3, int _costumeCode, bool _isLock, uint _guid, int _selectedTrans)
    {
        this._code = _code;
        this._level = _level;
        this._skillLevel = _skillLevel;
        this._slot1 = _slot1;
        this._slot2 = _slot2;
        this._costumeCode = _costumeCode;
        this._guid = _guid;
        this._selectedTrans = _selectedTrans;
    }

    /// <summary>
    /// The character's table entry, or null for an empty place.
    /// </summary>
    public CharBasic GetCharBasic()
    {
        return _code == 0 ? null : CharInfoData.GetCharBasicByCode(_code);
    }

    /// <summary>
    /// How strong the character is, to pick a deck's leader: stars first, then level; 0 for an empty
    /// place. E.g. a 4-star character at level 20 gives 420.
    /// </summary>
    public int GetSimpleCharacterValue()
    {
        CharBasic _basic = GetCharBasic();
        if (_basic == null)
        {
            return 0;
        }
        return _basic._star * 100 + _level;
    }

}
