using System.Collections.Generic;

/// <summary>
/// A territory that the user battles for, by its object index, and the deck that defends it.
/// </summary>
public class TerritoryInvenBasic
{
    public int _objectIndex;

    public List<BattleCharData> _deckList = new List<BattleCharData>();

    public void ChangeDeck(List<BattleCharData> _list)
    {
        _deckList = new List<BattleCharData>(_list);
    }
}
