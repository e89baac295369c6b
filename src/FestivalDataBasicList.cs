/*
 * Festival rows from XML: each repeated item element becomes one FestivalDataBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class FestivalDataBasicList
{
    [XmlElement(Type = typeof(FestivalDataBasic))]
    public List<FestivalDataBasic> _itemList;
}
