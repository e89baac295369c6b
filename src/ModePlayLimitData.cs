/// <summary>
/// Serves the ModePlayLimitBasicList table through Data, loading its XML only while the field is
/// still null, so the first read pays for the load.
/// </summary>
public static class ModePlayLimitData
{
    private static ModePlayLimitBasicList _modePlayLimitBasicList;

    public static ModePlayLimitBasicList Data
    {
        get
        {
            if (_modePlayLimitBasicList == null)
            {
                _modePlayLimitBasicList = XmlManager.LoadXML("ModePlayLimitBasicList", typeof(ModePlayLimitBasicList)) as ModePlayLimitBasicList;
            }
            return _modePlayLimitBasicList;
        }
    }
}
