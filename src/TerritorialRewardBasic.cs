/// <summary>
/// A reward of a territory battle: the territory's object index, the stars that the battle takes
/// for it, and the currency (its element type) and count given.
/// </summary>
public class TerritorialRewardBasic
{
    public int _objectIndex;
    public int _star;
    public int _type;
    public int _count;
}
