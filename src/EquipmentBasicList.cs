using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Equipment XML table; each unwrapped, repeated item element deserializes into one EquipmentBasic.
/// </summary>
public class EquipmentBasicList
{
    [XmlElement(Type = typeof(EquipmentBasic))]
    public List<EquipmentBasic> _itemList;
}
