/*
 * Soul item rows, each repeated XML item element read as one SoulItemBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class SoulItemBasicList
{
    [XmlElement(Type = typeof(SoulItemBasic))]
    public List<SoulItemBasic> _itemList;
}
