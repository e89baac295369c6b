/// <summary>
/// Campaign mode seasons, numbered from 0 for season one.
/// </summary>
public enum CampaignModeSeasonType
{
	CMST_SEASON_1 = 0,
	CMST_SEASON_2 = 1,
}
