/// <summary>
/// Another player's card as the server describes it: owner index, name and level.
/// </summary>
public class GamePlayerInfoCardBasic
{
    public uint _ownerIndex;
    public string _name;
    public int _level;
}
