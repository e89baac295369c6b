/// <summary>
/// Which team won a battle; 0 is no result yet.
/// </summary>
public enum ResultType
{
    RESULT_BLUE_WIN = 1,
    RESULT_RED_WIN = 2,
    RESULT_NONE = 0,
}
