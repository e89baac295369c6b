/// <summary>
/// An equipment's name and kind.
/// </summary>
public class EquipmentMainBasic
{
    public string _name;
    public int _slotType;
}
