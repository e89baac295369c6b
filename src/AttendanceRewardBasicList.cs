/*
 * XML-serialized holder of the attendance reward rows, each element read as AttendanceRewardBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class AttendanceRewardBasicList
{
    [XmlElement(Type = typeof(AttendanceRewardBasic))]
    public List<AttendanceRewardBasic> _itemList;
}
