/// <summary>
/// How a battle ended: which side won. 0 is no result yet.
/// </summary>
public enum ResultType
{
    RESULT_NONE = 0,
    RESULT_BLUE_WIN = 1,
    RESULT_RED_WIN = 2,
}
