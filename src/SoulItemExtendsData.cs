/// <summary>
/// A soul item by code, at a level.
/// </summary>
public class SoulItemExtendsData
{
    /// <summary>
    /// Static, so every instance shares the table; the first construction loads it.
    /// </summary>
    private static SoulItemBasicList _soulItemBasicList;

    private SoulItemBasic _basic;
    private int _level;

    public SoulItemExtendsData(int _code, int _level = 1)
    {
        if (_soulItemBasicList == null)
        {
            _soulItemBasicList = XmlManager.LoadXML("SoulItemBasicList", typeof(SoulItemBasicList)) as SoulItemBasicList;
        }
        // Looked up once per instance; the first row with the code wins, and no match leaves
        // Find's default in _basic.
        this._basic = _soulItemBasicList._itemList.Find(x => x._code == _code);
        this._level = _level;
    }

    public SoulItemBasic GetBasic()
    {
        return _basic;
    }

    public int GetLevel()
    {
        return _level;
    }
}
