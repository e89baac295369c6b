/// <summary>
/// An equipment of the equipment table: its code, name, stats and growth costs.
/// </summary>
public class EquipmentBasic
{
    public int _code;
    public EquipMainBasic _mainBasic;
    public EquipmentSubBasic _subBasic;
    public EquipGrowthBasic _growthBasic;

    public EquipGrowthBasic GetEquipGrowthBasic()
    {
        return _growthBasic;
    }
}
