using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Tournament settings: the advance reward, the wins of a full run, the cheer limit, the steps, the
/// match's ready time, the refresh cooldown, the watchers' limit, the battle map and the titles.
/// </summary>
public class ArenaTournamentBasicList
{
    public int _advanceRewardCode;
    public int _maxWinCount;
    public int _maxCheerGroupCount;

    [XmlElement(Type = typeof(ArenaTournamentStepBasic))]
    public List<ArenaTournamentStepBasic> _stepList;

    public int _battleReadySecond;
    public int _matchInfoRefreshCoolTime;
    public int _maxObserverCount;
    public int _battleMapIndex;

    /// <summary>
    /// By win count: the round's title, and the place reached.
    /// </summary>
    [XmlElement]
    public List<string> _roundTitleList;
    [XmlElement]
    public List<string> _resultTitleList;

    public string _observerBattleResultAnimPrefab; // the illustration at the end of an observed match
}
