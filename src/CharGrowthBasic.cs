/// <summary>
/// A character's growth limits.
/// </summary>
public class CharGrowthBasic
{
    public int _maxLevel;
}
