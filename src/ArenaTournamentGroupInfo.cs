/// <summary>
/// One group of the tournament bracket.
/// </summary>
public class ArenaTournamentGroupInfo
{
    private int _groupIndex = 0;

    public ArenaTournamentGroupInfo(int _groupIndex)
    {
        this._groupIndex = _groupIndex;
    }

    public int GroupIndex
    {
        get { return _groupIndex; }
    }
}
