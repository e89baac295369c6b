/*
 * Random box rows; the list starts empty, so a table without items leaves it empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class RandomBoxBasicList
{
	[XmlElement(Type = typeof(RandomBoxBasic))]
	public List<RandomBoxBasic> _itemList = new List<RandomBoxBasic>();
}
