using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A soul item of the soul item table: its names, the character it belongs to, and what it gives
/// at each level.
/// </summary>
public class SoulItemBasic
{
    public int _code;
    public string _name;
    public string _fullName;
    public int _charUniqueCode;

    [XmlElement(Type = typeof(SoulItemGrowthBasic))]
    public List<SoulItemGrowthBasic> _growthList;

    public SoulItemGrowthBasic GetGrowthBasicByLevel(int _level)
    {
        return _growthList.Find(x => x._level == _level);
    }
}
