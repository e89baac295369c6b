/// <summary>
/// An equipment's name.
/// </summary>
public class EquipmentMainBasic
{
    public string _name;
}
