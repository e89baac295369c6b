using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open windows in the order they opened; the last one is the one the back button closes.
/// </summary>
public static class BackButtonManager
{
    private static List<GameObject> _windowList = new List<GameObject>();

    public static void OpenWindow(GameObject _window)
    {
        _windowList.Remove(_window);
        _windowList.Add(_window);
    }

    public static void CloseWindow(GameObject _window)
    {
        _windowList.Remove(_window);
    }

    private static bool _isBackButtonBlock = false;

    /// <summary>
    /// While blocked, the back button closes nothing.
    /// </summary>
    public static void BackButtonBlock(bool _isBlock)
    {
        _isBackButtonBlock = _isBlock;
    }
}
