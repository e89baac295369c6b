using UnityEngine;

/// <summary>
/// What a lobby window tells WindowManager when it opens: itself, whether the title bar shows the
/// back button, its background, and whether it scales in.
/// </summary>
public class WindowManagerValue
{
    public GameObject _gameObject;
    public bool _backButton;
    public BackgroundType _bgType;
    public bool _scaleEvent;

    public WindowManagerValue(GameObject _gameObject, bool _backButton, BackgroundType _bgType, bool _scaleEvent)
    {
        this._gameObject = _gameObject;
        this._backButton = _backButton;
        this._bgType = _bgType;
        this._scaleEvent = _scaleEvent;
    }
}
