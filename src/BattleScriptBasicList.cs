using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The battle talk table.
/// </summary>
public class BattleScriptBasicList
{
	[XmlElement(Type = typeof(BattleScriptBasic))]
	public List<BattleScriptBasic> _itemList = new List<BattleScriptBasic>();
}
