using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The skill tooltip table.
/// </summary>
public class SkillTooltipDataBasicList
{
	[XmlElement(Type = typeof(SkillTooltipDataBasic))]
	public List<SkillTooltipDataBasic> _itemList = new List<SkillTooltipDataBasic>();
}
