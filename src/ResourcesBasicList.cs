/*
 * Resource XML table, each repeated item element read as one ResourcesBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class ResourcesBasicList
{
    [XmlElement(Type = typeof(ResourcesBasic))]
    public List<ResourcesBasic> _itemList;
}
