/// <summary>
/// Time-retention rewards.
/// </summary>
public class TimeRetentionBasicList
{
    public int _dailyChargeCount; // rewards that can be taken each day
}
