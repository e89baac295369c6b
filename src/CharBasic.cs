using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A character of the character table: its code (the unique code and a last digit for the grade),
/// stars, name, type, skill, growth limits and designs by costume.
/// </summary>
public class CharBasic
{
    public int _code;
    public int _star;
    public string _name;
    public int _type;
    public int _skill;

    public CharGrowthBasic _growthInfo;

    [XmlElement(Type = typeof(CharDesignBasic))]
    public List<CharDesignBasic> _designList;

    public int GetUniqueCode()
    {
        return _code / 10;
    }

    /// <summary>
    /// The design of the costume, or the default design (the first) when the costume has none.
    /// </summary>
    public CharDesignBasic GetCharDesignBasic(int _costumeCode)
    {
        for (int i = 0; i < _designList.Count; ++i)
        {
            if (_designList[i]._costumeCode == _costumeCode)
            {
                return _designList[i];
            }
        }
        return _designList[0];
    }
}
