/*
 * XML-serialized list of background map rows, each element read as BackgroundMapBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class BackgroundMapBasicList
{
    [XmlElement(Type = typeof(BackgroundMapBasic))]
    public List<BackgroundMapBasic> _itemList;
}
