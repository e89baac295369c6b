/*
 * XML table holding dictionary entries and, as separate elements, new-character dictionary
 * entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class CharDictionaryBasicList
{
    [XmlElement(Type = typeof(CharDictionaryBasic))]
    public List<CharDictionaryBasic> _itemList;

    [XmlElement(Type = typeof(NewCharDictionaryBasic))]
    public List<NewCharDictionaryBasic> _newCharList;
}
