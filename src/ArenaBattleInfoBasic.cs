using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Arena settings: the mode's story, the arena guide's texts, the swords a battle costs, how many
/// usable characters a match needs, and the tiers.
/// </summary>
public class ArenaBattleInfoBasic
{
    public int _storyCode;
    public string _registerBeforeNpcHelpText;
    public string _registerAfterNpcHelpText;
    public string _toolTipText;
    public int _arenaEnergyPoint;
    public int _minUsableCharCount;

    [XmlElement(Type = typeof(ArenaBattleTierBasic))]
    public List<ArenaBattleTierBasic> _tierList;

    public int _maxRegisterCharCount; // the most arena characters that can be saved
}
