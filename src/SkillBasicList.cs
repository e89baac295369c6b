/*
 * Skill XML table; repeated item elements fill _itemList with SkillBasic entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class SkillBasicList
{
    [XmlElement(Type = typeof(SkillBasic))]
    public List<SkillBasic> _itemList;
}
