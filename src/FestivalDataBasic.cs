using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A festival (a package sale) of the festival table: its index and its goods by position.
/// </summary>
public class FestivalDataBasic
{
    public int _index;

    [XmlElement(Type = typeof(int))]
    public List<int> _goodsIndexList;

    /// <summary>
    /// The kind of package (FestivalPackageType).
    /// </summary>
    public int _packageType;
}
