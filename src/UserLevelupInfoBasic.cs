/// <summary>
/// One user level: the experience to reach the next, and what the level allows.
/// </summary>
public class UserLevelupInfoBasic
{
    public short _level;
    public uint _maxExp; // experience from this level to the next; 0 at the top level
    public int _movement; // stamina that comes back by time up to this count
    public int _maxCost; // total cost of a deck
    public int _bonusMovement; // stamina given on reaching this level
}
