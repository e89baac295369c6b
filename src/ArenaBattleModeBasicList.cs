using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The arena battle's placing steps, in turn order (red first), the units each side fields, and
/// the battle's background map.
/// </summary>
public class ArenaBattleModeBasicList
{
    public int _battleMemberCount;
    public int _battleMapIndex;

    [XmlElement(Type = typeof(ArenaBattleModeBasic))]
    public List<ArenaBattleModeBasic> _itemList;
}
