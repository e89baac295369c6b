using System.Collections.Generic;

/// <summary>
/// The user's territories, by their object index.
/// </summary>
public static class TerritorialManager
{
    private static List<TerritoryInvenBasic> _territoryInvenList = new List<TerritoryInvenBasic>();

    /// <summary>
    /// The user's territory of that object index; with _isCreate, one is made when the user has none.
    /// </summary>
    public static TerritoryInvenBasic GetTerritoryInvenBasicByObjectIndex(int _objectIndex, bool _isCreate)
    {
        TerritoryInvenBasic _basic = _territoryInvenList.Find(x => x._objectIndex == _objectIndex);
        if (_basic == null && _isCreate)
        {
            _basic = new TerritoryInvenBasic { _objectIndex = _objectIndex };
            _territoryInvenList.Add(_basic);
        }
        return _basic;
    }
}
