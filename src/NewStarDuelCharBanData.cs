using System.Collections.Generic;

/// <summary>
/// One week's banned characters of the new star duel, by their unique codes.
/// </summary>
public class NewStarDuelCharBanData
{
    public List<int> BanCharList = new List<int>();
}
