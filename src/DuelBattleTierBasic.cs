/// <summary>
/// A duel tier: its name and icon, the rating it starts at, and the best rank it is kept for
/// (0 for any rank).
/// </summary>
public class DuelBattleTierBasic
{
    public int _startRating;
    public int _maxRank;
    public string _tierName;
    public string _tierIconPath;
}
