/// <summary>
/// An owned character: its inventory index, character code (the unique code and a last digit for
/// the grade), growth, equipment slots and lock.
/// </summary>
public class CharInvenBasic
{
    public uint _invenIndex;
    public int _code;
    public int _level;
    public int _exp;
    public int _skillExp;
    public int _upgradeExp;
    public int _limitBreak;
    public int _maxLevel;
    public uint[] _equipList = new uint[4];
    public int _lock;

    public CharInvenBasic(uint _invenIndex, int _code, int _level, int _exp, int _skillExp, int _upgradeExp, int _limitBreak, int _maxLevel, uint _equip1, uint _equip2, uint _equip3, uint _equip4, int _lock)
    {
        this._invenIndex = _invenIndex;
        this._code = _code;
        this._level = _level;
        this._exp = _exp;
        this._skillExp = _skillExp;
        this._upgradeExp = _upgradeExp;
        this._limitBreak = _limitBreak;
        this._maxLevel = _maxLevel;
        this._equipList = new uint[] { _equip1, _equip2, _equip3, _equip4 };
        this._lock = _lock;
    }

    public int GetUniqueCode()
    {
        return _code / 10;
    }

    public int GetGrade()
    {
        return _code % 10;
    }
}
