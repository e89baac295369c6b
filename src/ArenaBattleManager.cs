using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena battle's placing turns: the room goes through six steps (red places in the odd ones,
/// blue in the even ones), each letting the team in turn place as many units as the mode's step
/// allows, at most the units it still has. The turn screens (guide, pick order) are told when a
/// step starts, when a unit is placed and when a step is settled; the battle is told when a turn
/// is not the user's to play and when all the steps are done.
/// </summary>
public class ArenaBattleManager : MonoBehaviour
{
    private static ArenaBattleManager s_instance;
    public static ArenaBattleManager instance
    {
        get { return s_instance; }
    }

    public GameObject _objectBattle;
    public GameObject[] _objectTurnUIList;

    private ArenaRoomState _state = ArenaRoomState.ARS_NONE;
    private ArenaBattleUIUpdateInfo _uiUpdateInfo = null;
    private List<ArenaBattleModeBasic> _stepList = new List<ArenaBattleModeBasic>();
    private int[] _leftCharCount = new int[2];
    private int _newBatchCount = 0;

    /// <summary>
    /// Seconds until the next emoticon may be sent; the emoticon button reads it.
    /// </summary>
    public float EmoticonCoolTime { get; set; }

    void Awake()
    {
        s_instance = this;
    }

    void OnDestroy()
    {
        if (s_instance == this)
        {
            s_instance = null;
        }
    }

    /// <summary>
    /// Starts the turns with the units each side has: a side places no more than the mode's member
    /// count.
    /// </summary>
    public void StartArenaBattle(int _blueCharCount, int _redCharCount)
    {
        ArenaBattleModeBasicList _modeList = ArenaBattleInfoData.GetArenaBattleModeBasicList();
        _stepList = _modeList._itemList;
        _leftCharCount[(int)TeamType.TEAM_BLUE] = Mathf.Min(_blueCharCount, _modeList._battleMemberCount);
        _leftCharCount[(int)TeamType.TEAM_RED] = Mathf.Min(_redCharCount, _modeList._battleMemberCount);
        SetState(ArenaRoomState.ARS_STEP1);
    }

    public ArenaRoomState GetState()
    {
        return _state;
    }

    public ArenaBattleUIUpdateInfo GetUIUpdateInfo()
    {
        return _uiUpdateInfo;
    }

    bool IsPlaceStep()
    {
        return _state >= ArenaRoomState.ARS_STEP1 && _state <= ArenaRoomState.ARS_STEP6;
    }

    /// <summary>
    /// The team in turn: red in the odd steps (1, 3, 5), blue in the even ones.
    /// </summary>
    public TeamType GetCurrentTeamType()
    {
        return ((int)_state - (int)ArenaRoomState.ARS_STEP1) % 2 == 0 ? TeamType.TEAM_RED : TeamType.TEAM_BLUE;
    }

    /// <summary>
    /// The units that the team in turn places in this step: the step's count, or fewer when the team
    /// has fewer left. E.g. a step of 2 with one unit left gives 1.
    /// </summary>
    public int GetStateTurnMaxCharCount()
    {
        if (IsPlaceStep() == false)
        {
            return 0;
        }
        int _possibleCount = _stepList[(int)_state - (int)ArenaRoomState.ARS_STEP1]._possibleCount;
        return Mathf.Min(_possibleCount, _newBatchCount + _leftCharCount[(int)GetCurrentTeamType()]);
    }

    /// <summary>
    /// The units that the user has placed in this step; 0 while the turn is not the user's.
    /// </summary>
    public int GetBattleCharNewBatchCountByOwner()
    {
        return IsOwnerTurn() ? _newBatchCount : 0;
    }

    /// <summary>
    /// A step in which the user places (a watcher places in none).
    /// </summary>
    public bool IsOwnerTurn()
    {
        return IsPlaceStep() && BattlePlayManager.IsArenaTournamentObserverMode() == false && GetCurrentTeamType() == BattlePlayManager.GetOwnerTeam();
    }

    /// <summary>
    /// A unit of the team placed: taken while the team is in turn and has units left in the step.
    /// </summary>
    public bool OnCharDeckIn(TeamType _teamType)
    {
        if (IsPlaceStep() == false || _teamType != GetCurrentTeamType() || _newBatchCount >= GetStateTurnMaxCharCount())
        {
            return false;
        }
        ++_newBatchCount;
        --_leftCharCount[(int)_teamType];
        _uiUpdateInfo = new ArenaBattleUIUpdateInfo(_state, _teamType, _newBatchCount, true);
        SendTurnUI("UpdateBattleSequence");
        SendTurnUI("UpdateGuide");
        return true;
    }

    /// <summary>
    /// The user's end-turn button.
    /// </summary>
    public void OnArenaTurnClick()
    {
        if (IsOwnerTurn())
        {
            EndTurn(BattlePlayManager.GetOwnerTeam());
        }
    }

    /// <summary>
    /// The team in turn ends it once it has placed the step's units: the step is settled in the
    /// pick order and the next one starts.
    /// </summary>
    public bool EndTurn(TeamType _teamType)
    {
        if (IsPlaceStep() == false || _teamType != GetCurrentTeamType() || _newBatchCount < GetStateTurnMaxCharCount())
        {
            return false;
        }
        _uiUpdateInfo = new ArenaBattleUIUpdateInfo(_state, _teamType, _newBatchCount, false);
        SendTurnUI("UpdateBattleSequence");
        if (BattlePlayManager.IsArenaTournamentObserverMode())
        {
            ArenaObserverUserInfo _userInfo = _teamType == TeamType.TEAM_BLUE ? ArenaObserverManager.BlueUserInfo : ArenaObserverManager.RedUserInfo;
            _userInfo.FixedCharCount += _newBatchCount;
        }
        SetState(_state + 1);
        return true;
    }

    /// <summary>
    /// A step starts: the screens show it, and a turn that the user does not play goes to the
    /// battle; a step whose team has no units left is settled at once. After the last step the
    /// screens clear and the battle is told that the placing is over.
    /// </summary>
    void SetState(ArenaRoomState _newState)
    {
        _state = _newState;
        _newBatchCount = 0;
        if (IsPlaceStep() == false)
        {
            _state = ArenaRoomState.ARS_BATTLE;
            _uiUpdateInfo = null;
            SendTurnUI("StartTurn");
            _objectBattle.SendMessage("OnArenaPlaceEnd");
            return;
        }
        if (GetStateTurnMaxCharCount() == 0)
        {
            EndTurn(GetCurrentTeamType());
            return;
        }
        _uiUpdateInfo = new ArenaBattleUIUpdateInfo(_state, GetCurrentTeamType(), 0, true);
        SendTurnUI("StartTurn");
        if (IsOwnerTurn() == false)
        {
            _objectBattle.SendMessage("OnArenaTeamTurn", GetCurrentTeamType());
        }
    }

    void SendTurnUI(string _message)
    {
        foreach (GameObject _object in _objectTurnUIList)
        {
            _object.SendMessage(_message, null, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// The user's emoticon goes to the battle room, tagged with the user's team.
    /// </summary>
    public void SendEmoticon(int _emoticonIndex)
    {
        _objectBattle.SendMessage("OnArenaEmoticon", new ArenaBattleEmoticonData(_emoticonIndex, BattlePlayManager.GetOwnerTeam()));
    }
}
