using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The weekly boosts and their rates.
/// </summary>
public class WeekBoostDataBasicList
{
    public float _EXPBoostRate;

    [XmlElement(Type = typeof(WeekBoostDataBasic))]
    public List<WeekBoostDataBasic> _itemList;
}
