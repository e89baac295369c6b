/// <summary>
/// The equipment that the equipment tooltip shows.
/// </summary>
public class EquipmentTooltipData
{
    public EquipmentBasic _basic;

    public EquipmentTooltipData(EquipmentBasic _basic)
    {
        this._basic = _basic;
    }
}
