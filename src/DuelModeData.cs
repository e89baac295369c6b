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
}
