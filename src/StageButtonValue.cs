/// <summary>
/// A stage button's state: open to play, or locked until the stages before it are cleared.
/// </summary>
public enum StageButtonValue
{
	SSV_OPEN = 0,
	SSV_CLEAR_LIMIT,
}
