using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sub stories that this device has shown the user, kept in PlayerPrefs by user index.
/// </summary>
public static class SubStoryData
{
    private static List<int> _readList = new List<int>();

    public static void LoadPlayerPrefs()
    {
        _readList.Clear();
        string _text = PlayerPrefs.GetString("SubStoryRead" + UserDataManager.UserData.GetUserIndex(), string.Empty);
        foreach (string _code in _text.Split(','))
        {
            if (_code.Length > 0)
            {
                _readList.Add(int.Parse(_code));
            }
        }
    }
}
