/// <summary>
/// A spin-off chapter's type as its table row gives it (CampaignSpinoffType's values): a story
/// chapter or one open for a limited time.
/// </summary>
public static class CampaignSpinoffTypeCode
{
    public const int CSTC_STORY = (int)CampaignSpinoffType.CSOT_NORMAL;
    public const int CSTC_LIMITED = (int)CampaignSpinoffType.CSOT_LIMITED;
}
