/// <summary>
/// A resource item of the resources table: its names, tooltip and effect values.
/// </summary>
public class ResourcesBasic
{
    public int _code;
    public string _nameNoneBB;
    public string _tooltipHelp;
    public float _magicValue2;
}
