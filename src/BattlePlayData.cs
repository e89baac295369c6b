using System.Collections.Generic;

/// <summary>
/// One side of the battle being set up: the characters placed in its deck.
/// </summary>
public class BattlePlayData
{
    public List<BattleCharData> _charDataList = new List<BattleCharData>();

    /// <summary>
    /// True when a character of that unique code stands in the deck at another grid position than
    /// _exceptGridIndex (-1 excepts none).
    /// </summary>
    public bool IsDeckAlreadyCharCode(int _exceptGridIndex, int _uniqueCode)
    {
        return _charDataList.Exists(x => x != null && x.GetGridIndex() != _exceptGridIndex && x.GetCharBasic() != null && x.GetCharBasic().GetUniqueCode() == _uniqueCode);
    }

    private TeamType _teamType = TeamType.TEAM_BLUE;

    public BattlePlayData()
    {
    }

    public BattlePlayData(TeamType _teamType)
    {
        this._teamType = _teamType;
    }

    public TeamType GetTeam()
    {
        return _teamType;
    }

    /// <summary>
    /// A recorded pick: the character takes its grid position in the deck, in place of any there.
    /// </summary>
    public void SetDuelDeckChar(SimpleBattleData _data)
    {
        _charDataList.RemoveAll(x => x != null && x.GetGridIndex() == _data._position);
        _charDataList.Add(new BattleCharData(_data));
    }
}
