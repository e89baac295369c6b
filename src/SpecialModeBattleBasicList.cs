/*
 * Special mode battle rows read from repeated, unwrapped XML item elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class SpecialModeBattleBasicList
{
    [XmlElement(Type = typeof(SpecialModeBattleBasic))]
    public List<SpecialModeBattleBasic> _itemList;
}
