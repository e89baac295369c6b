/// <summary>
/// Whether an icon shows its count: NONE where the row beside it shows the count.
/// </summary>
public enum IconCount
{
	NONE = 0,
	SHOW = 1,
}
