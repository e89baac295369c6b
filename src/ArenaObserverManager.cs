/// <summary>
/// The tournament match that the user watches: whether the user is watching, the battle room,
/// and the blue and red sides.
/// </summary>
public static class ArenaObserverManager
{
    private static bool _isObserverMode = false;
    private static uint _roomIndex = 0;
    private static string _serverIp = string.Empty;
    private static int _serverPort = 0;
    private static ArenaObserverUserInfo _blueUserInfo = new ArenaObserverUserInfo();
    private static ArenaObserverUserInfo _redUserInfo = new ArenaObserverUserInfo();

    public static bool IsObserverMode
    {
        get { return _isObserverMode; }
        set { _isObserverMode = value; }
    }

    public static ArenaObserverUserInfo BlueUserInfo
    {
        get { return _blueUserInfo; }
    }

    public static ArenaObserverUserInfo RedUserInfo
    {
        get { return _redUserInfo; }
    }

    /// <summary>
    /// The battle room of the watched match and the battle server that holds it.
    /// </summary>
    public static void SetMatchInfo(uint _roomIndex, string _serverIp, int _serverPort)
    {
        ArenaObserverManager._roomIndex = _roomIndex;
        ArenaObserverManager._serverIp = _serverIp;
        ArenaObserverManager._serverPort = _serverPort;
    }

    /// <summary>
    /// The player of that side.
    /// </summary>
    public static string GetUserIDByTeamType(TeamType _teamType)
    {
        return _teamType == TeamType.TEAM_BLUE ? _blueUserInfo.Name : _redUserInfo.Name;
    }
}
