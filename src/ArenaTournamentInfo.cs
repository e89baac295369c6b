/// <summary>
/// The user's own tournament entry: whether the user plays, the group of the round reached and
/// the first group, the win count, the entry rating and rank. The season's current step follows
/// the server's time (the end of the entry week) through the step table.
/// </summary>
public class ArenaTournamentInfo
{
    private int _winCount = 0;
    private bool _isTournamentPlayer = false;
    private int _groupIndex = 0;
    private int _firstGroupIndex = 0;
    private int _playerRating = 0;
    private int _playerRank = 0;

    public ArenaTournamentInfo(bool _isTournamentPlayer, int _groupIndex, int _firstGroupIndex, int _winCount, int _playerRating, int _playerRank)
    {
        this._isTournamentPlayer = _isTournamentPlayer;
        this._groupIndex = _groupIndex;
        this._firstGroupIndex = _firstGroupIndex;
        this._winCount = _winCount;
        this._playerRating = _playerRating;
        this._playerRank = _playerRank;
    }

    public int WinCount
    {
        get { return _winCount; }
        set { _winCount = value; }
    }

    /// <summary>
    /// The last step of the table whose start (minutes after the entry week's end) has passed;
    /// NONE while the entry week lasts.
    /// </summary>
    public ArenaTournamentStep GetCurrentStep()
    {
        int _elapsedSeconds = -ArenaTournamentManager.EntryWeekEndRemainSeconds;
        int _step = (int)ArenaTournamentStep.NONE;
        foreach (ArenaTournamentStepBasic _basic in ArenaTournamentData.GetArenaTournamentBasicList()._stepList)
        {
            if (_basic._minute * 60 <= _elapsedSeconds && _basic._step > _step)
            {
                _step = _basic._step;
            }
        }
        return (ArenaTournamentStep)_step;
    }

    public bool IsTournamentPlayer()
    {
        return _isTournamentPlayer;
    }

    public int GroupIndex
    {
        get { return _groupIndex; }
    }

    public int FirstGroupIndex
    {
        get { return _firstGroupIndex; }
    }

    public int PlayerRating
    {
        get { return _playerRating; }
    }

    public int PlayerRank
    {
        get { return _playerRank; }
    }

    /// <summary>
    /// Seconds until the next step starts, 0 after the last one.
    /// </summary>
    public int EndRemainSeconds
    {
        get
        {
            ArenaTournamentStepBasic _nextBasic = ArenaTournamentData.GetArenaTournamentStepBasicByStep((int)GetCurrentStep() + 1);
            return _nextBasic == null ? 0 : _nextBasic._minute * 60 + ArenaTournamentManager.EntryWeekEndRemainSeconds;
        }
    }
}
