/// <summary>
/// What a soul item gives at one level.
/// </summary>
public class SoulItemGrowthBasic
{
    public int _level;
    public float _damageValue;
    public float _health;
}
