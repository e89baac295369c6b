/// <summary>
/// One arena tier: its order, the rating it starts at, its name and icon, and the honour a win
/// gives.
/// </summary>
public class ArenaBattleTierBasic
{
    public int _tier;
    public int _startRating;
    public string _tierName;
    public string _tierIcon;
    public int _rewardHonorWinValue;
}
