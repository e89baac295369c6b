using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The chat and nickname settings: the text shown for a name with blank characters, and the words
/// that no name may hold.
/// </summary>
public class ChatInfoBasicList
{
    public string _localTextBlackSpace;

    [XmlElement("_blockNick")]
    public List<string> _blockNickList;
}
