/// <summary>
/// A skill of the skill table: its kind, range shape and size, cool time and target search.
/// </summary>
public class SkillBasic
{
    public int _code;
    public int _type;
    public int _actionType;
    public int _actionTypeValue;
    public int _coolTimeCount;
    public int _searchType;

    // The buffs that the skill adds; the fourth is the awakened character's buff.
    public int _addBuff4;
}
