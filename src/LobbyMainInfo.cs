using UnityEngine;

/// <summary>
/// The lobby's title bar: the back button while a window is open, the title of the background in
/// use, and its slide between the scene position and the out position.
/// </summary>
public class LobbyMainInfo : MonoBehaviour
{
    public GameObject _objectBackButton;
    public UILabel _labelTitle;
    public string[] _titleList;
    public Vector3 _outOffset;

    private Vector3 _scenePos;

    /// <summary>
    /// Starts out of sight; the lobby's entry brings it in.
    /// </summary>
    void Awake()
    {
        _scenePos = transform.localPosition;
        SetOutPos();
    }

    void ShowBackButton(bool _isShow)
    {
        _objectBackButton.SetActive(_isShow);
    }

    void SetBackGroundType(BackgroundType _type)
    {
        _labelTitle.text = _titleList[(int)_type];
    }

    void LobbyEnter()
    {
        transform.localPosition = _scenePos;
    }

    void SetOutPos()
    {
        transform.localPosition = _scenePos + _outOffset;
    }
}
