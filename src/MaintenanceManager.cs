using System.Collections.Generic;

/// <summary>
/// What the version reply says: the maintenance state, the newest app version, the store address,
/// and the maintenance announcement in each language.
/// </summary>
public static class MaintenanceManager
{
    public static MaintenanceElement Element = MaintenanceElement.ME_NONE;
    public static string ServerVersion = string.Empty;
    public static string DownloadURL = string.Empty;

    private static List<string> _announceList = new List<string>();

    public static void SetAnnounceList(List<string> _list)
    {
        _announceList = _list;
    }

    /// <summary>
    /// The announcement in the language, or in the first language when it has none.
    /// </summary>
    public static string GetAnnounce(int _languageType)
    {
        if (_languageType >= 0 && _languageType < _announceList.Count)
        {
            return _announceList[_languageType];
        }
        return _announceList.Count > 0 ? _announceList[0] : string.Empty;
    }
}
