/// <summary>
/// Data deserializes the SoundExtendBasicList XML on its first read and hands back that one cached
/// object on every later read.
/// </summary>
public static class SoundExtendData
{
    private static SoundExtendBasicList _soundExtendBasicList;

    public static SoundExtendBasicList Data
    {
        get
        {
            if (_soundExtendBasicList == null)
            {
                _soundExtendBasicList = XmlManager.LoadXML("SoundExtendBasicList", typeof(SoundExtendBasicList)) as SoundExtendBasicList;
            }
            return _soundExtendBasicList;
        }
    }
}
