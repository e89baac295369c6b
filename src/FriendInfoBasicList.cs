/// <summary>
/// Friend-list limits.
/// </summary>
public class FriendInfoBasicList
{
    public int _friendMaxDeleteOneDay; // friends that can be deleted each day
}
