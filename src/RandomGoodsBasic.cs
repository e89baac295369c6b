/// <summary>
/// Goods handed out: their element type, code and count.
/// </summary>
public class RandomGoodsBasic
{
    public int _type;
    public int _code;
    public int _count;
}
