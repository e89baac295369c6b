using System.Collections.Generic;

/// <summary>
/// Keeps the last deck sent to the server with its mode, for a bug report.
/// </summary>
public static class BugCheckManager
{
    static BattleModeType _lastSendModeType = BattleModeType.BATTLE_MODE_NONE;
    static List<BattleCharData> _lastSendCharDeck = new List<BattleCharData>();

    public static void InitLastSendCharDeck(BattleModeType _modeType)
    {
        _lastSendModeType = _modeType;
        _lastSendCharDeck.Clear();
    }

    public static void AddLastSendCharData(BattleCharData _data)
    {
        _lastSendCharDeck.Add(_data);
    }
}
