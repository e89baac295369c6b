/// <summary>
/// A territory that the user battles for, by its object index.
/// </summary>
public class TerritoryInvenBasic
{
    public int _objectIndex;
}
