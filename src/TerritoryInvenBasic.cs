/// <summary>
/// A territory that the user battles for, by its object index, and the deck that defends it.
/// </summary>
public class TerritoryInvenBasic
{
    public int _objectIndex;

    public System.Collections.Generic.List<BattleCharData> _deckList = new System.Collections.Generic.List<BattleCharData>();

    public void ChangeDeck(System.Collections.Generic.List<BattleCharData> _list)
    {
        _deckList = new System.Collections.Generic.List<BattleCharData>(_list);
    }
}
