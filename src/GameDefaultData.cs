/// <summary>
/// Holds the GameDefaultBasicList table, deserialized from XML on the first read of Data and kept;
/// the two nickname length bounds read through Data, so reading either one also triggers that first
/// load.
/// </summary>
public static class GameDefaultData
{
    private static GameDefaultBasicList _gameDefaultBasicList;

    public static GameDefaultBasicList Data
    {
        get
        {
            if (_gameDefaultBasicList == null)
            {
                _gameDefaultBasicList = XmlManager.LoadXML("GameDefaultBasicList", typeof(GameDefaultBasicList)) as GameDefaultBasicList;
            }
            return _gameDefaultBasicList;
        }
    }

    public static int _nickNameMinimumCount
    {
        get { return Data._nickNameMinimumCount; }
    }

    public static int _nickNameMaximumCount
    {
        get { return Data._nickNameMaximumCount; }
    }
}
