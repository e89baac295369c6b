using UnityEngine.SceneManagement;

/// <summary>
/// Changes scenes by build index.
/// </summary>
public static class LoadingManager
{
    /// <summary>
    /// Loads the scene at once, without the loading screen that would show the map path.
    /// </summary>
    public static void LoadLevelDirect(int _level, string _mapPath)
    {
        SceneManager.LoadScene(_level);
    }
}
