/// <summary>
/// An equipment's growth costs: the gold that detaching it from a character takes.
/// </summary>
public class EquipGrowthBasic
{
    public int _detachGoldValue;
}
