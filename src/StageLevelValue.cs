/// <summary>
/// A campaign stage's difficulty, which also indexes the user's progress of each level. The first
/// level (SLV_LEVEL0, the normal one that the tables' normal fields and SLV_LEVEL1 name) and the
/// hard level are the two that the tables and the progress hold.
/// </summary>
public enum StageLevelValue
{
	SLV_LEVEL0 = 0,
	SLV_LEVEL1 = 0,
	SLV_LEVEL2 = 1,
	SLV_LEVEL3 = 2,
}
