/// <summary>
/// An equipment's name, kind and star grade.
/// </summary>
public class EquipMainBasic
{
    public string _name;
    public int _equipType;
    public int _star;
}
