using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Tournament settings: the advance reward, the wins of a full run, the cheer limit and the steps.
/// </summary>
public class ArenaTournamentBasicList
{
    public int _advanceRewardCode;
    public int _maxWinCount;
    public int _maxCheerGroupCount;

    [XmlElement(Type = typeof(ArenaTournamentStepBasic))]
    public List<ArenaTournamentStepBasic> _stepList;

    public string _observerBattleResultAnimPrefab; // the illustration at the end of an observed match
}
