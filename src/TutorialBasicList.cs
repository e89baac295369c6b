/*
 * Tutorial XML table; its repeated item elements become TutorialBasic entries in order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class TutorialBasicList
{
    [XmlElement(Type = typeof(TutorialBasic))]
    public List<TutorialBasic> _itemList;
}
