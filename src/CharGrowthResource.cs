/// <summary>
/// A growth resource and how many of it.
/// </summary>
public class CharGrowthResource
{
    public int _code;
    public int _count;

    public CharGrowthResource(int _code, int _count)
    {
        this._code = _code;
        this._count = _count;
    }
}
