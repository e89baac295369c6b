/// <summary>
/// A spin-off chapter's kind, as its table row's type gives it: the story chapters (0), and those
/// open for a limited time (1), as the spin-off's lobby, tiles and manager read type 1.
/// </summary>
public enum CampaignSpinoffType
{
    CSOT_NORMAL = 0,
    CSOT_LIMITED = 1,
}
