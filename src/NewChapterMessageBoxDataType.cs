/// <summary>
/// What a new chapter box announces: a normal, hard or third level chapter, a new season, or the
/// spin-off's all clear. NewChapterMessageBox's colours are indexed by it.
/// </summary>
public enum NewChapterMessageBoxDataType
{
    NCMBDT_CAMPAIGN_LEVEL1 = 0,
    NCMBDT_CAMPAIGN_LEVEL2,
    NCMBDT_CAMPAIGN_LEVEL3,
    NCMBDT_CAMPAIGN_NEW_SEASON,
    NCMBDT_CAMPAIGN_SPINOFF_ALLCLEAR,
}
