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
    /// Reveals the goods given, as a scout reveals a character: the scout effect's own window is not
    /// in the first commit, so the card viewer shows them.
    /// </summary>
    public void SetDefaultCharScoutEffect(DefaultCharScoutEffectData _data)
    {
        SetViewer(new ViewerCardInfo(_data._goodsBasic._type, _data._goodsBasic._code, _data._goodsBasic._count));
    }

    /// <summary>
    /// The large talk window, which OpenLargeTalkWindowByLargeTalkValue opens.
    /// </summary>
    public GameObject _objectLargeTalkWindow;

    /// <summary>
    /// A copy of the prefab at that path, under the parent; null when there is no such prefab.
    /// </summary>
    public GameObject ObjectResourcesLoad(string _path, GameObject _parent)
    {
        GameObject _prefab = Resources.Load(_path, typeof(GameObject)) as GameObject;
        if (_prefab == null)
        {
            GameUtil.Log("FindObjectManager.ObjectResourcesLoad " + _path + " not found");
            return null;
        }
        GameObject _object = Instantiate(_prefab, Vector3.zero, Quaternion.identity) as GameObject;
        if (_parent != null)
        {
            _object.transform.parent = _parent.transform;
        }
        _object.transform.localScale = Vector3.one;
        return _object;
    }

    /// <summary>
    /// Closes the message box, so that another box shows alone.
    /// </summary>
    public void OnCloseOtherMessageBox()
    {
        if (_objectMessageBox != null)
        {
            _objectMessageBox.SetActive(false);
        }
    }

    public void OpenLargeTalkWindowByLargeTalkValue(LargeTalkValue _value)
    {
        _objectLargeTalkWindow.SetActive(true);
        _objectLargeTalkWindow.SendMessage("SetTalkValue", _value);
    }

    /// <summary>
    /// Opens the scene's simple character card (CharCardSimpleWindow) on the character given.
    /// </summary>
    public void SetSimpleCharWindowByCharData(BattleCharData _data)
    {
        GameObject _window = GetObject("CharCardSimpleWindow");
        if (_window != null)
        {
            _window.SetActive(true);
            _window.SendMessage("SetCharacterSimpleData", _data);
        }
    }
}
