/// <summary>
/// Three speeds; GSV_HALF is set to 0, so GSV_NORMAL is 1 and GSV_FAST 2.
/// </summary>
public enum GameSpeedValue
{
    GSV_HALF = 0,
    GSV_NORMAL,
    GSV_FAST,
}
