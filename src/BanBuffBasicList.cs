using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The banned buff table, one row a battle mode.
/// </summary>
public class BanBuffBasicList
{
	[XmlElement(Type = typeof(BanBuffBasic))]
	public List<BanBuffBasic> _itemList = new List<BanBuffBasic>();
}
