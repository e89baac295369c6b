public static class DuelModeData
{
    private static DuelBattleModeData _duelBattleModeData;

    public static DuelBattleModeData GetData()
    {
        if (_duelBattleModeData == null)
        {
            _duelBattleModeData = XmlManager.LoadXML("DuelBattleModeData", typeof(DuelBattleModeData)) as DuelBattleModeData;
        }
        return _duelBattleModeData;
    }

    /// <summary>
    /// The highest tier that the rating reaches among those open to the rank, or null below the
    /// first.
    /// </summary>
    public static DuelBattleTierBasic GetTierBasic(int _rank, int _rating)
    {
        DuelBattleTierBasic _tierBasic = null;
        foreach (DuelBattleTierBasic _basic in GetData()._tierList)
        {
            if (_basic._startRating <= _rating && (_basic._maxRank == 0 || (_rank > 0 && _rank <= _basic._maxRank))
                && (_tierBasic == null || _tierBasic._startRating < _basic._startRating))
            {
                _tierBasic = _basic;
            }
        }
        return _tierBasic;
    }
}
