/*
 * User level rows; each repeated item element deserializes to one UserLevelupInfoBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class UserLevelupInfoBasicList
{
    [XmlElement(Type = typeof(UserLevelupInfoBasic))]
    public List<UserLevelupInfoBasic> _itemList;
}
