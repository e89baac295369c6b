/// <summary>
/// Sound file of each place in the game.
/// </summary>
public class SoundExtendBasicList
{
    public string _mainLobby; // lobby background music
}
