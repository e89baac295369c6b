/*
 * Reads an XML table's repeated, unwrapped item elements into EventDateBasic entries in file
 * order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class EventDateBasicList
{
    [XmlElement(Type = typeof(EventDateBasic))]
    public List<EventDateBasic> _itemList;
}
