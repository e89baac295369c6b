/// <summary>
/// Which enemy or ally a skill aims at.
/// </summary>
public enum SkillTargetSearchType
{
    STST_NONE,
    STST_FIRST,
    STST_SECOND,
    STST_LAST,
    STST_RANDOM,
    STST_SUPPORT_NEXT_SEQUENCE,
    STST_STARTBUFF,
}
