using UnityEngine;

/// <summary>
/// A main window of the lobby: it joins WindowManager's stack when it opens and leaves it when it
/// closes, however it is deactivated; a window opened over it moves it out of sight until it is on
/// top again.
/// </summary>
public class LobbyMainWindow : MonoBehaviour
{
    public GameObject _objectWindowManager;
    public GameObject _objectContents;
    public bool _backButton = true;
    public BackgroundType _bgType = BackgroundType.BG_LOBBY;
    public bool _scaleEvent = true;

    void OnEnable()
    {
        WindowManagerValue _value = new WindowManagerValue(gameObject, _backButton, _bgType, _scaleEvent);
        _objectWindowManager.SendMessage("PreShowWindowCheck", _value);
        _objectWindowManager.SendMessage("ShowWindow", _value);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        _objectWindowManager.SendMessage("HideWindow", gameObject);
    }

    void ScreenOut(int _stackCount)
    {
        _objectContents.SetActive(false);
    }

    void ScreenIn()
    {
        _objectContents.SetActive(true);
    }
}
