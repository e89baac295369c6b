using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The arena battle's emoticons and the seconds to wait between two sent.
/// </summary>
public class ArenaEmoticonBasicList
{
    public float _coolTime;

    [XmlElement(Type = typeof(ArenaEmoticonBasic))]
    public List<ArenaEmoticonBasic> _itemList;

    public float GetEmoticonCoolTime()
    {
        return _coolTime;
    }

    public ArenaEmoticonBasic GetEmoticonBasic(int _index)
    {
        return _itemList.Find(x => x._index == _index);
    }
}
