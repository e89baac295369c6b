using System.Collections.Generic;

/// <summary>
/// Duel mode settings and the tiers.
/// </summary>
public class DuelBattleModeData
{
    public int _maxDuelSword; // duel tickets that come back by time
    public int _duelSwordReduceMin; // minutes for one duel ticket to come back

    [System.Xml.Serialization.XmlElement(Type = typeof(DuelBattleTierBasic))]
    public List<DuelBattleTierBasic> _tierList;
}
