/// <summary>
/// New star duel history kept for the session.
/// </summary>
public static class NewStarDuelHistoryManager
{
    private static bool _isBattleOutToDuelMainMove = false;

    /// <summary>
    /// Whether leaving the history goes on to the new star duel main window.
    /// </summary>
    public static void SetBattleOutToDuelMainMove(bool _isMove)
    {
        _isBattleOutToDuelMainMove = _isMove;
    }
}
