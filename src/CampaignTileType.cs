/// <summary>
/// A spin-off chapter tile's kind, as its table row's type gives it (CampaignSpinoffType's values).
/// </summary>
public static class CampaignTileType
{
    public const int CSOT_LIMITED = (int)CampaignSpinoffType.CSOT_LIMITED;
}
