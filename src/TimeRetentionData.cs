/// <summary>
/// Data gives the TimeRetentionBasicList table, loading its XML when the cached field is null;
/// every later read shares the one object.
/// </summary>
public static class TimeRetentionData
{
    private static TimeRetentionBasicList _timeRetentionBasicList;

    public static TimeRetentionBasicList Data
    {
        get
        {
            if (_timeRetentionBasicList == null)
            {
                _timeRetentionBasicList = XmlManager.LoadXML("TimeRetentionBasicList", typeof(TimeRetentionBasicList)) as TimeRetentionBasicList;
            }
            return _timeRetentionBasicList;
        }
    }
}
