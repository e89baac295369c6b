/// <summary>
/// A spin-off chapter's kind, as its table row's type gives it: the story chapters, and those
/// open for a limited time.
/// </summary>
public enum CampaignSpinoffType
{
    CSOT_NORMAL = 1,
    CSOT_LIMITED = 2,
}
