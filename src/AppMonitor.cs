using UnityEngine.SceneManagement;

/// <summary>
/// Watches where the app stands: the level (scene) loaded now.
/// </summary>
public class AppMonitor
{
    private static AppMonitor _instance = null;

    public static AppMonitor instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AppMonitor();
            }
            return _instance;
        }
    }

    public int GetCurrentLevel()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }
}
