/// <summary>
/// Info gives the EscortBattleInfoBasicList table, deserialized from XML on first read and cached;
/// if the load yields null, the next read tries again.
/// </summary>
public static class EscortBattleInfoData
{
    private static EscortBattleInfoBasicList _escortBattleInfoBasicList;

    public static EscortBattleInfoBasicList Info
    {
        get
        {
            if (_escortBattleInfoBasicList == null)
            {
                _escortBattleInfoBasicList = XmlManager.LoadXML("EscortBattleInfoBasicList", typeof(EscortBattleInfoBasicList)) as EscortBattleInfoBasicList;
            }
            return _escortBattleInfoBasicList;
        }
    }
}
