/*
 * Story book rows; the list is created empty, so a table without items stays empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class StoryBookBasicList
{
    [XmlElement(Type = typeof(StoryBookBasic))]
    public List<StoryBookBasic> _itemList = new List<StoryBookBasic>();
}
