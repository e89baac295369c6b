/// <summary>
/// What a currency icon shows: the currency and its amount.
/// </summary>
public class CurrencyIconData
{
    public CURRENCY_TYPE _type;
    public int _count;
    public IconCount _iconCount = IconCount.SHOW;

    public CurrencyIconData(CURRENCY_TYPE _type, int _count)
    {
        this._type = _type;
        this._count = _count;
    }

    /// <summary>
    /// The currency of that goods type, its count shown or not as the icon count says.
    /// </summary>
    public CurrencyIconData(int _type, IconCount _iconCount)
    {
        this._type = (CURRENCY_TYPE)_type;
        this._iconCount = _iconCount;
    }
}
