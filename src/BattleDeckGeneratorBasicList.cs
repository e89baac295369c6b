/*
 * XML-serialized list of battle deck generator rows, each read as BattleDeckGeneratorBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class BattleDeckGeneratorBasicList
{
    [XmlElement(Type = typeof(BattleDeckGeneratorBasic))]
    public List<BattleDeckGeneratorBasic> _itemList;
}
