/// <summary>
/// Two combination kinds; CT_NONE is 0, so it is also the default value.
/// </summary>
public enum CombinationType
{
    CT_NONE,
    CT_EVENT,
}
