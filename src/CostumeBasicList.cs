using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The costume table.
/// </summary>
public class CostumeBasicList
{
	[XmlElement(Type = typeof(CostumeBasic))]
	public List<CostumeBasic> _itemList = new List<CostumeBasic>();
}
