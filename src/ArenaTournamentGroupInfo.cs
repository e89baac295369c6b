using System.Collections.Generic;

/// <summary>
/// One group of the tournament bracket: its players by their place in the bracket (1 to 8, the
/// final's 1 and 2), as the server last sent them, and the step at which they came.
/// </summary>
public class ArenaTournamentGroupInfo
{
    private int _groupIndex = 0;
    private ArenaTournamentStep _syncStep = ArenaTournamentStep.NONE;
    private Dictionary<int, ArenaTournamentPlayerInfo> _playerInfoTable = new Dictionary<int, ArenaTournamentPlayerInfo>();

    public ArenaTournamentGroupInfo(int _groupIndex)
    {
        this._groupIndex = _groupIndex;
    }

    public int GroupIndex
    {
        get { return _groupIndex; }
    }

    /// <summary>
    /// The player at that place, or null for a place nobody holds.
    /// </summary>
    public ArenaTournamentPlayerInfo GetPlayerInfo(int _position)
    {
        ArenaTournamentPlayerInfo _playerInfo;
        return _playerInfoTable.TryGetValue(_position, out _playerInfo) ? _playerInfo : null;
    }

    /// <summary>
    /// A player already at that place updates; another one takes it.
    /// </summary>
    public void SetPlayerInfo(int _position, uint _ownerIndex, string _playerName, int _rank, int _firstGroupIndex, int _receiveCheerCount,
        int _winCount, int _prevWinCount, int _loseCount, string _battleResult)
    {
        ArenaTournamentPlayerInfo _playerInfo = GetPlayerInfo(_position);
        if (_playerInfo != null && _playerInfo.OwnerIndex == _ownerIndex)
        {
            _playerInfo.UpdateInfo(_receiveCheerCount, _winCount, _playerName, _loseCount, _battleResult);
        }
        else
        {
            _playerInfoTable[_position] = new ArenaTournamentPlayerInfo(_ownerIndex, _playerName, _rank, _firstGroupIndex, _receiveCheerCount, _winCount, _prevWinCount, _loseCount, _battleResult);
        }
    }

    /// <summary>
    /// Marks the players as those of the current step.
    /// </summary>
    public void SetSyncStep()
    {
        _syncStep = ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();
    }

    /// <summary>
    /// True while the step at which the players came is still the current one.
    /// </summary>
    public bool IsSyncStep()
    {
        return _syncStep == ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();
    }
}
