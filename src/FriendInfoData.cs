/// <summary>
/// Data gives the FriendInfoBasicList table, deserializing its XML on first read and returning that
/// same object afterwards; a null load is retried on the next read.
/// </summary>
public static class FriendInfoData
{
    private static FriendInfoBasicList _friendInfoBasicList;

    public static FriendInfoBasicList Data
    {
        get
        {
            if (_friendInfoBasicList == null)
            {
                _friendInfoBasicList = XmlManager.LoadXML("FriendInfoBasicList", typeof(FriendInfoBasicList)) as FriendInfoBasicList;
            }
            return _friendInfoBasicList;
        }
    }
}
