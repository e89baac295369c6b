/// <summary>
/// The stars of a cleared stage; none for a lost battle.
/// </summary>
public enum StageClearStarValue
{
	SCSV_STAR_NONE = 0,
	SCSV_STAR1 = 1,
	SCSV_STAR2 = 2,
	SCSV_STAR3 = 3,
}
