/// <summary>
/// The user's own tournament entry: the season's current step and the user's win count.
/// </summary>
public class ArenaTournamentInfo
{
    private ArenaTournamentStep _currentStep = ArenaTournamentStep.ATS_NONE;
    private int _winCount = 0;
    private bool _isTournamentPlayer = false;

    public ArenaTournamentInfo(ArenaTournamentStep _currentStep, int _winCount, bool _isTournamentPlayer)
    {
        this._currentStep = _currentStep;
        this._winCount = _winCount;
        this._isTournamentPlayer = _isTournamentPlayer;
    }

    public int WinCount
    {
        get { return _winCount; }
    }

    public ArenaTournamentStep GetCurrentStep()
    {
        return _currentStep;
    }

    public bool IsTournamentPlayer()
    {
        return _isTournamentPlayer;
    }
}
