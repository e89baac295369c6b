/// <summary>
/// An emoticon sent in the arena battle and the team that sent it.
/// </summary>
public class ArenaBattleEmoticonData
{
    public int _emoticonIndex;
    public TeamType _teamType;

    public ArenaBattleEmoticonData(int _emoticonIndex, TeamType _teamType)
    {
        this._emoticonIndex = _emoticonIndex;
        this._teamType = _teamType;
    }
}
