using UnityEngine;

/// <summary>
/// The scene's shared windows, reached from any script through instance.
/// </summary>
public class FindObjectManager : MonoBehaviour
{
    public static FindObjectManager instance = null;

    public GameObject _objectMessageBox;

    /// <summary>
    /// The scene's windows that scripts reach by name, active or not.
    /// </summary>
    public GameObject[] _objectList = new GameObject[0];

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    public void SetMessageBox(MessageBoxData _data)
    {
        _objectMessageBox.SetActive(true);
        _objectMessageBox.SendMessage("SetMessageBox", _data);
    }

    /// <summary>
    /// The scene's window of that name, or null when the scene holds none.
    /// </summary>
    public GameObject GetObject(string _name)
    {
        foreach (GameObject _object in _objectList)
        {
            if (_object != null && _object.name == _name)
                return _object;
        }
        GameUtil.Log("FindObjectManager.GetObject " + _name + " not found");
        return null;
    }

    /// <summary>
    /// The card viewer, which SetViewer opens.
    /// </summary>
    public GameObject _objectViewer;

    public void SetViewer(ViewerCardInfo _info)
    {
        _objectViewer.SetActive(true);
        _objectViewer.SendMessage("SetViewer", _info);
    }

    /// <summary>
    /// Opens the scene's scout effect window on the goods given, as a scout reveals a character.
    /// </summary>
    public void SetDefaultCharScoutEffect(DefaultCharScoutEffectData _data)
    {
        GameObject _effect = GetObject("DefaultCharScoutEffect");
        if (_effect != null)
        {
            _effect.SetActive(true);
            _effect.SendMessage("SetDefaultCharScoutEffect", _data);
        }
    }
}
