/// <summary>
/// A row of the shop's goods table.
/// </summary>
public class GoodsDataBasic
{
    public int _index;
    public int _nextGoodsIndex; // the goods that a discount leads on to, 0 for none
    public string _name;
}
