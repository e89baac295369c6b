/// <summary>
/// The repeat battle: whether the battles now run one after another by themselves.
/// </summary>
public static class BattleRepeatManager
{
    static bool _isBattleRepeat = false;

    public static bool IsBattleRepeat()
    {
        return _isBattleRepeat;
    }

    public static void Initialize()
    {
        _isBattleRepeat = false;
    }
}
