using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A pool that generated decks are drawn from: the mode and index that name it, how many
/// characters a deck holds, and the character codes to draw.
/// </summary>
public class BattleDeckGeneratorBasic
{
    public int _modeType;
    public int _index;
    public int _deckCharCount;

    [XmlElement(Type = typeof(int))]
    public List<int> _charCodeList;
}
