/*
 * Story rows, each repeated XML item element read as one StoryDataBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class StoryDataBasicList
{
    [XmlElement(Type = typeof(StoryDataBasic))]
    public List<StoryDataBasic> _itemList;
}
