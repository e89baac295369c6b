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
}
