/// <summary>
/// One row of the bonus experience tooltip: the amount and where it came from.
/// </summary>
public class BonusExpData
{
    public int _exp;
    public BonusExpType _type;

    public BonusExpData(int _exp, BonusExpType _type)
    {
        this._exp = _exp;
        this._type = _type;
    }
}
