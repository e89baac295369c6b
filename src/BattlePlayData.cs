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
        return _charDataList.Exists(x => x != null && x.GetGridIndex() != _exceptGridIndex && x.GetChar() != null && x.GetChar().GetUniqueCode() == _uniqueCode);
    }

    /// <summary>
    /// The characters placed in the deck (friends too, when asked).
    /// </summary>
    public int GetDeckCharDataCount(bool _withFriend)
    {
        return _charDataList.FindAll(x => x != null && (_withFriend || x.IsBattleCharByFriend() == false)).Count;
    }

    /// <summary>
    /// The deck's cost: a character costs its star grade.
    /// </summary>
    public int GetDeckCost()
    {
        int _cost = 0;
        foreach (BattleCharData _data in _charDataList)
        {
            if (_data != null && _data.GetChar() != null)
            {
                _cost += _data.GetChar()._star;
            }
        }
        return _cost;
    }

    public List<uint> GetDeckInvenIndexList()
    {
        List<uint> _list = new List<uint>();
        foreach (BattleCharData _data in _charDataList)
        {
            if (_data != null)
            {
                _list.Add(_data.GetBattleInvenIndex());
            }
        }
        return _list;
    }

    /// <summary>
    /// The deck becomes these characters of the user's inventory, in order.
    /// </summary>
    public void SetDeckByInvenIndexList(List<uint> _list)
    {
        _charDataList = new List<BattleCharData>();
        foreach (uint _index in _list)
        {
            CharInvenBasic _inven = CharInvenManager.GetCharInvenByIndex(_index);
            if (_inven != null)
            {
                _charDataList.Add(new BattleCharData(_inven, _charDataList.Count, _charDataList.Count));
            }
        }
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
