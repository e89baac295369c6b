using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's new-menu marks: a menu newly opened for the user keeps its mark, per user in
/// PlayerPrefs, until the menu is entered.
/// </summary>
public static class IssueManager
{
    static string GetKey(LobbyButtonType _type)
    {
        return "_newOpenMenu" + (int)_type + "_" + UserDataManager.UserData.GetUserIndex().ToString();
    }

    public static bool IsNewOpenMenu(LobbyButtonType _type)
    {
        return PlayerPrefs.GetInt(GetKey(_type)) != 0;
    }

    public static void SetNewOpenState(LobbyButtonType _type, int _state)
    {
        PlayerPrefs.SetInt(GetKey(_type), _state);
        PlayerPrefs.Save();
    }
}
