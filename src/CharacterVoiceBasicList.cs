/*
 * XML root for character voice data: the voice entries plus two clip names that default to "none".
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
/*
캐릭터 Type별 목록
*/
public class CharacterVoiceBasicList
{
    [XmlElement(Type = typeof(CharacterVoiceBasic))]
    public List<CharacterVoiceBasic> _itemList;
    public string _soulItem5starget = "none";
    public string _character5starget = "none";
}
