/// <summary>
/// Cheer settings: the goods given for cheering the champion.
/// </summary>
public class ArenaTournamentCheerBasicList
{
    public int _cheerChampionshipRewardType;
    public int _cheerChampionshipRewardCode;
}
