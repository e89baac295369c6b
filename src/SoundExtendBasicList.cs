/// <summary>
/// Sound file of each place in the game.
/// </summary>
public class SoundExtendBasicList
{
    public string _mainLobby; // lobby background music

    public string _modeArena; // arena background music
    public string _arenaMatchingOK; // an arena opponent found
    public string _runeEquip; // equipment put on a character
    public string _runeDetach; // equipment taken off a character
    public string _modeCampaignSpinoff; // spin-off lobby background music
    public string _battleResultWin; // a battle won, at the result stars
    public string _battleResultLose; // a battle lost
    public string _battleResultWinBGM; // result screen music after a win
    public string _battleResultLoseBGM; // result screen music after a loss

    public string _arenaMyTurn1; // the user's turn in the arena's first placing steps
    public string _arenaMyTurn2; // in the middle steps
    public string _arenaMyTurn3; // in the last steps
}
