/// <summary>
/// Build indexes of the scenes.
/// </summary>
public enum ESceneIndex
{
    APP_PATCH = 0,
    GAME_TITLE = 1,
    GAME_LOBBY = 6,
}
