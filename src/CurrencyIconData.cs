/// <summary>
/// What a currency icon shows: the currency and its amount.
/// </summary>
public class CurrencyIconData
{
    public CURRENCY_TYPE _type;
    public int _count;

    public CurrencyIconData(CURRENCY_TYPE _type, int _count)
    {
        this._type = _type;
        this._count = _count;
    }
}
