/*
 * XML-serialized list of battle script rows, each element read as BattleScriptBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class BattleScriptBasicList
{
    [XmlElement(Type = typeof(BattleScriptBasic))]
    public List<BattleScriptBasic> _itemList;
}
