using UnityEngine;

/// <summary>
/// The build's region settings, read from the AppSettings table: one "key=value" line each.
/// </summary>
public static class AppLocaleData
{
    private static string GetSetting(string _key)
    {
        TextAsset _asset = Resources.Load<TextAsset>("AppSettings");
        foreach (string _line in _asset.text.Split('\n'))
        {
            int _index = _line.IndexOf('=');
            if (_index > 0 && !_line.StartsWith("#") && _line.Substring(0, _index).Trim() == _key)
            {
                return _line.Substring(_index + 1).Trim();
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Folder of the asset bundles on the patch server.
    /// </summary>
    public static string GetBundleURL()
    {
        return GetSetting("BundleURL");
    }

    /// <summary>
    /// Address of the version server, asked before the address list names the game server.
    /// </summary>
    public static string GetServerURL()
    {
        return GetSetting("ServerURL");
    }

    /// <summary>
    /// A global build signs in through the platform's own screen; the Korean build shows the login
    /// buttons.
    /// </summary>
    public static bool IsGlobal()
    {
        return GetSetting("Region") != "KOR";
    }

    public static bool IsKORBuild()
    {
        return GetSetting("Region") == "KOR";
    }
    /// <summary>
    /// The region that the settings choose by number ("SelectRegion"); 0 when they choose none.
    /// </summary>
    public static int GetSelectRegion()
    {
        int _region;
        int.TryParse(GetSetting("SelectRegion"), out _region);
        return _region;
    }
}
