/*
 * XML-serialized list of character rows, each element read as CharBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class CharBasicList
{
    [XmlElement(Type = typeof(CharBasic))]
    public List<CharBasic> _itemList;
}
