/// <summary>
/// A spin-off chapter's type as its table row gives it: a story chapter (0) or one open for a
/// limited time (1).
/// </summary>
public static class CampaignSpinoffTypeCode
{
    public const int CSTC_STORY = 0;
    public const int CSTC_LIMITED = 1;
}
