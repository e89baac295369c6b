/// <summary>
/// A spin-off chapter tile's kind, as its table row's type gives it: 1 is a chapter open for a
/// limited time.
/// </summary>
public static class CampaignTileType
{
    public const int CSOT_LIMITED = 1;
}
