/// <summary>
/// A stage of a special mode's dungeon (SpecialModeBattleBasicList.xml): its mode, index, name,
/// the weekday tab it opens on (growth dungeon), and how a background repeat of it runs (its
/// seconds a battle and its most battles).
/// </summary>
public class SpecialModeBattleBasic
{
    public int _specialModeType;
    public int _index;
    public string _name;
    public int _tabIndex;
    public int _battleIndex;
    public int _repeatSec;
    public int _maxRepeatCount;
}
