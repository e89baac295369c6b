/// <summary>
/// Character combination window types: a character or a resource.
/// </summary>
public enum CharCombiantionWindowType
{
    CCWT_CHAR,
    CCWT_RESOURCE,
}
