/// <summary>
/// Duel history kept for the session.
/// </summary>
public static class DuelHistoryManager
{
    private static bool _isBattleOutToDuelMainMove = false;

    /// <summary>
    /// Whether leaving the history goes on to the duel main window.
    /// </summary>
    public static void SetBattleOutToDuelMainMove(bool _isMove)
    {
        _isBattleOutToDuelMainMove = _isMove;
    }
}
