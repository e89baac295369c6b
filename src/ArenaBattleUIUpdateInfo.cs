/// <summary>
/// What the turn screens draw: the room state, the team in turn, how many units it has placed in
/// this step, and whether the step is still in progress (true) or settled (false).
/// </summary>
public class ArenaBattleUIUpdateInfo
{
    public ArenaRoomState _arenaRoomState;
    public TeamType _teamType;
    public int _newDeckCharCount;
    public bool _isAsync;

    public ArenaBattleUIUpdateInfo(ArenaRoomState _arenaRoomState, TeamType _teamType, int _newDeckCharCount, bool _isAsync)
    {
        this._arenaRoomState = _arenaRoomState;
        this._teamType = _teamType;
        this._newDeckCharCount = _newDeckCharCount;
        this._isAsync = _isAsync;
    }
}
