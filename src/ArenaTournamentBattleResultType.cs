/// <summary>
/// A player's result in one round, as the server writes it in the player's result list; NONE for
/// a round not played (yet).
/// </summary>
public enum ArenaTournamentBattleResultType
{
    ATBRT_NONE = 0,
    ATBRT_WIN,
    ATBRT_LOSE,
    ATBRT_NONE_BATTLE_WIN,
    ATBRT_NONE_BATTLE_LOSE,
}
