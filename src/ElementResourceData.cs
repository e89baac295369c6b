/// <summary>
/// Icon paths of goods, by type and code.
/// </summary>
public static class ElementResourceData
{
    /// <summary>
    /// E.g. type 11, code 0 gives "Icon/Element/11_0".
    /// </summary>
    public static string GetElementResourceIconPath(int _type, int _code)
    {
        return "Icon/Element/" + _type + "_" + _code;
    }
}
