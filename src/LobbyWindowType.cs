/// <summary>
/// Lobby window to open on entry; after LWT_NONE the order is that of the lobby's main window list.
/// </summary>
public enum LobbyWindowType
{
    LWT_NONE = 0,
    LWT_SPECIAL_MODE,
    LWT_SOLO_DUEL_HISTORY,
    LWT_NEW_STAR_SOLO_DUEL_HISTORY,
}
