/// <summary>
/// Daily play limits of the modes.
/// </summary>
public class ModePlayLimitBasicList
{
    public int _growthModePlayCount; // growth-mode wins each day
    public int _growthModePlayCountInit; // growth-mode wins held in reserve at the daily reset
}
