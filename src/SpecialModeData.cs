/// <summary>
/// The special modes' stage table.
/// </summary>
public static class SpecialModeData
{
    /// <summary>
    /// Loaded from XML on the first lookup and reused by later ones.
    /// </summary>
    private static SpecialModeBattleBasicList _specialModeBattleBasicList;

    public static SpecialModeBattleBasic GetBattleBasicByTypeAndIndex(SpecialModeType _type, int _index)
    {
        if (_specialModeBattleBasicList == null)
        {
            _specialModeBattleBasicList = XmlManager.LoadXML("SpecialModeBattleBasicList", typeof(SpecialModeBattleBasicList)) as SpecialModeBattleBasicList;
        }
        // Both keys must match, with the mode compared as (int)_type; e.g. an enum value of 2 with
        // index 3 gives the first row holding 2 and 3.
        return _specialModeBattleBasicList._itemList.Find(x => x._specialModeType == (int)_type && x._index == _index);
    }
}
