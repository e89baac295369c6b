/// <summary>
/// One placing step of the arena battle: how many units the team in turn places.
/// </summary>
public class ArenaBattleModeBasic
{
    public int _possibleCount;
}
