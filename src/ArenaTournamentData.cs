using System.Collections.Generic;

/// <summary>
/// The tournament tables, read once from XML.
/// </summary>
public static class ArenaTournamentData
{
    private static ArenaTournamentBasicList _arenaTournamentBasicList;
    private static ArenaTournamentCheerBasicList _arenaTournamentCheerBasicList;

    public static ArenaTournamentBasicList GetArenaTournamentBasicList()
    {
        if (_arenaTournamentBasicList == null)
        {
            _arenaTournamentBasicList = XmlManager.LoadXML("ArenaTournamentBasicList", typeof(ArenaTournamentBasicList)) as ArenaTournamentBasicList;
        }
        return _arenaTournamentBasicList;
    }

    public static ArenaTournamentCheerBasicList GetArenaTournamentCheerBasicList()
    {
        if (_arenaTournamentCheerBasicList == null)
        {
            _arenaTournamentCheerBasicList = XmlManager.LoadXML("ArenaTournamentCheerBasicList", typeof(ArenaTournamentCheerBasicList)) as ArenaTournamentCheerBasicList;
        }
        return _arenaTournamentCheerBasicList;
    }

    public static int GetMaxWinCount()
    {
        return GetArenaTournamentBasicList()._maxWinCount;
    }

    public static int GetMaxCheerGroupCount()
    {
        return GetArenaTournamentBasicList()._maxCheerGroupCount;
    }

    public static ArenaTournamentStepBasic GetArenaTournamentStepBasicByStep(int _step)
    {
        foreach (ArenaTournamentStepBasic _stepBasic in GetArenaTournamentBasicList()._stepList)
        {
            if (_stepBasic._step == _step)
            {
                return _stepBasic;
            }
        }
        return null;
    }

    /// <summary>
    /// The round played by players with this many wins: the title of the table's entry at that
    /// index, empty past the last.
    /// </summary>
    public static string GetRoundTitleByWinCount(int _winCount)
    {
        List<string> _titleList = GetArenaTournamentBasicList()._roundTitleList;
        return (_winCount >= 0 && _winCount < _titleList.Count) ? _titleList[_winCount] : string.Empty;
    }

    /// <summary>
    /// The place reached with this many wins, "-" outside the table.
    /// </summary>
    public static string GetResultTitleByWinCount(int _winCount)
    {
        List<string> _titleList = GetArenaTournamentBasicList()._resultTitleList;
        return (_winCount >= 0 && _winCount < _titleList.Count) ? _titleList[_winCount] : "-";
    }

    public static int GetMaxObserverCount()
    {
        return GetArenaTournamentBasicList()._maxObserverCount;
    }

    public static int GetArenaTournamentBattleMap()
    {
        return GetArenaTournamentBasicList()._battleMapIndex;
    }

    /// <summary>
    /// The last tournament's reward for a right cheer, in gold or jewelry; 0 for other goods.
    /// </summary>
    public static int GetPrevCheerReward(ElementType _type)
    {
        switch (_type)
        {
            case ElementType.ET_GOLD: return GetArenaTournamentCheerBasicList()._cheerRewardGold;
            case ElementType.ET_JEWELRY: return GetArenaTournamentCheerBasicList()._cheerRewardJewelry;
        }
        return 0;
    }
}
