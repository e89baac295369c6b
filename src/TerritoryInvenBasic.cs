/// <summary>
/// A territory that the user battles for: its object index and the stars' rewards.
/// </summary>
public class TerritoryInvenBasic
{
    public int _objectIndex;
    public int _rewardGold;
}
