/// <summary>
/// A row of the resource item table.
/// </summary>
public class ResourcesBasic
{
    public int _code;
    public string _nameNoneBB;
}
