/*
 * Story book novel rows; the list starts empty, so a table without items leaves no null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class StoryBookNovelBasicList
{
    [XmlElement(Type = typeof(StoryBookNovelBasic))]
    public List<StoryBookNovelBasic> _itemList = new List<StoryBookNovelBasic>();
}
