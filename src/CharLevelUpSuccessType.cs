/// <summary>
/// Three level-up outcomes valued 0, 1 and 2; CLUST_NORMAL is the default.
/// </summary>
public enum CharLevelUpSuccessType
{
    CLUST_NORMAL,
    CLUST_BIG_SUCCESS,
    CLUST_SUPER_SUCCESS,
}
