/// <summary>
/// Another player's card as the server describes it: owner index and name, the week's duel
/// rank and rating, and the time since the last access.
/// </summary>
public class GamePlayerInfoCardBasic
{
    public uint _ownerIndex;
    public string _name;

    public int _weekDuelRank;
    public int _weekDuelRating;
    public int _accessSeconds;
    public bool _isSync = true;

    public int GetPlayerWeekDuelRank()
    {
        return _weekDuelRank;
    }

    public int GetPlayerWeekDuelRating()
    {
        return _weekDuelRating;
    }

    /// <summary>
    /// True while the card still needs the player's data from the server.
    /// </summary>
    public bool IsSync()
    {
        return _isSync;
    }

    /// <summary>
    /// Seconds since the player's last access, as the server last said.
    /// </summary>
    public int GetAccessSeconds()
    {
        return _accessSeconds;
    }
}
