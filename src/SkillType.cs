/// <summary>
/// Five skill kinds numbered 0 to 4; ST_NONE is 0 and the default.
/// </summary>
public enum SkillType
{
    ST_NONE,
    ST_ATTACK,
    ST_MISSILE,
    ST_BUFF,
    ST_DEBUFF,
}
