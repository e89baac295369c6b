/// <summary>
/// Two mission kinds: MT_TODAY is 0, the default, and MT_RATING is 1.
/// </summary>
public enum MissionType
{
    MT_TODAY,
    MT_RATING,
}
