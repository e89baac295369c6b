using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The buff table.
/// </summary>
public class BuffBasicList
{
	[XmlElement(Type = typeof(BuffBasic))]
	public List<BuffBasic> _itemList = new List<BuffBasic>();
}
