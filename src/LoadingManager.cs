using UnityEngine.SceneManagement;

/// <summary>
/// Changes scenes by build index.
/// </summary>
public static class LoadingManager
{
    private static int _loadLevel = -1;

    /// <summary>
    /// Loads the scene without the loading screen that would show the map path; the engine loads it
    /// at the next frame.
    /// </summary>
    public static void LoadLevelDirect(int _level, string _mapPath)
    {
        LoadLevelAsync(_level, _mapPath);
    }

    /// <summary>
    /// True while a requested scene has not been loaded yet.
    /// </summary>
    public static bool IsNotChangeLevel()
    {
        return _loadLevel >= 0 && SceneManager.GetActiveScene().buildIndex != _loadLevel;
    }

    /// <summary>
    /// The scene last asked for.
    /// </summary>
    public static int GetLoadLevel()
    {
        return _loadLevel;
    }

    /// <summary>
    /// Loads the scene behind the loading screen, which would show the map path (empty for none);
    /// the engine loads it at the next frame.
    /// </summary>
    public static void LoadLevelAsync(int _level, string _mapPath)
    {
        _loadLevel = _level;
        SceneManager.LoadScene(_level);
    }

    /// <summary>
    /// The scenes by build index.
    /// </summary>
    public enum LevelType
    {
        LT_LOBBY = 6,
        LT_BATTLE_VIEW = 7,
    }

    public static void LoadLevelAsync(LevelType _levelType, string _mapPath)
    {
        LoadLevelAsync((int)_levelType, _mapPath);
    }
}
