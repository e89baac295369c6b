using System.Collections.Generic;

/// <summary>
/// Other players' cards kept for the session, by owner index.
/// </summary>
public static class GamePlayerInfoManager
{
    private static Dictionary<uint, GamePlayerInfoCardBasic> _playerInfoCardTable = new Dictionary<uint, GamePlayerInfoCardBasic>();

    public static void SetPlayerInfoCard(GamePlayerInfoCardBasic _cardBasic)
    {
        _playerInfoCardTable[_cardBasic._ownerIndex] = _cardBasic;
    }

    /// <summary>
    /// The card kept for the owner, or null when none was received.
    /// </summary>
    public static GamePlayerInfoCardBasic GetPlayerInfoCardByIndex(uint _ownerIndex)
    {
        GamePlayerInfoCardBasic _cardBasic;
        return _playerInfoCardTable.TryGetValue(_ownerIndex, out _cardBasic) ? _cardBasic : null;
    }
}
