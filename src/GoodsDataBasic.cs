/// <summary>
/// A row of the shop's goods table.
/// </summary>
public class GoodsDataBasic
{
    public int _index;
    public int _nextGoodsIndex; // the goods that a discount leads on to, 0 for none
    public string _name;
    public int _itemType; // the ElementType of what the goods give
    public int _itemCode;
    public int _buyType; // the ElementType of the price
    public int _buyCode;
    public int _buyCount;
    public bool _isHide; // not on sale
}
