/// <summary>
/// The shape of a skill's range, its size given by the skill's action type value.
/// </summary>
public enum SkillActionType
{
    SAT_NONE,
    SAT_NORMAL,
    SAT_PIERCING,
    SAT_SPREAD,
    SAT_RANGE1,
    SAT_RANGE2,
    SAT_RANGE_X,
    SAT_REVERSE_PIERCING,
    SAT_RANGE_TRIANGLE,
    SAT_SPREAD_HORIZONTAL,
}
