using UnityEngine;

/// <summary>
/// Stand-in for the native plug-in bridge: it answers as an Android device on which the game has
/// been granted nothing yet, remembers the permission notice once it is shown, and grants the
/// permissions it is asked for.
/// </summary>
public class BrowndustPluginManager : MonoBehaviour
{
    private const string _permissionVerKey = "AndroidAppPermissionVer";

    public static BrowndustPluginManager Instance = null;

    /// <summary>
    /// Version of the permission notice; a newer one is shown again.
    /// </summary>
    public int _appPermissionVer = 1;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void ApplicationInit()
    {
        GameUtil.Log("Plugin ApplicationInit");
    }

    public bool IsAppPermission()
    {
        return PlayerPrefs.GetInt(_permissionVerKey, 0) >= _appPermissionVer;
    }

    public void SaveAndroidAppPermissionVer()
    {
        PlayerPrefs.SetInt(_permissionVerKey, _appPermissionVer);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The device grants the permissions, so the title goes on to its login buttons.
    /// </summary>
    public void OnCheckPermission()
    {
        GameObject _loginInterface = GameObject.Find("LoginInterface");
        if (_loginInterface != null)
        {
            _loginInterface.SendMessage("SetPlatformLoginButton");
        }
    }

    /// <summary>
    /// The anti-cheat seed of a battle start, which the native check answers with at the battle's
    /// end; the stand-in keeps it.
    /// </summary>
    public string _xigncodeSeed = string.Empty;

    public void OnReciveXigncodeSeed(string _seed)
    {
        _xigncodeSeed = _seed;
        GameUtil.Log("Plugin OnReciveXigncodeSeed " + _seed);
    }

    /// <summary>
    /// The server refused the anti-cheat answer: the seed is dropped.
    /// </summary>
    public void OnNotMatch()
    {
        _xigncodeSeed = string.Empty;
        GameUtil.Log("Plugin OnNotMatch");
    }
}
