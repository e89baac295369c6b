/*
 * Holds, in static fields that outlive any scene, the window the lobby should open on entry and a
 * UI move item. LobbyCreator reads both in Initialize and resets the window to LWT_NONE after
 * using it.
 */
using UnityEngine;

public static class LobbyDefaultWindow
{
    private static LobbyWindowType _lobbyWindowType = LobbyWindowType.LWT_NONE;
    private static UIMoveControllerBasic _uiMoveControllerBasic = null;

    public static void SetDefaultWindow(LobbyWindowType _type)
    {
        _lobbyWindowType = _type; 
    }

    public static LobbyWindowType GetDefaultWindow()
    {
        return _lobbyWindowType;
    }

    public static void InitUiMoveControllerBasic()
    {
        _uiMoveControllerBasic = null;
    }

    public static void SetUiMoveControllerbasic(UIMoveControllerBasic _basic)
    {
        _uiMoveControllerBasic = _basic;
    }

    public static UIMoveControllerBasic GetUiMoveItemBasic()
    {
        return _uiMoveControllerBasic;
    }
}
