/// <summary>
/// Cheer settings: the goods given for cheering the champion, and the gold and jewelry of a right
/// cheer.
/// </summary>
public class ArenaTournamentCheerBasicList
{
    public int _cheerChampionshipRewardType;
    public int _cheerChampionshipRewardCode;

    public int _cheerRewardGold;
    public int _cheerRewardJewelry;
}
