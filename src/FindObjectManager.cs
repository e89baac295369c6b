using UnityEngine;

/// <summary>
/// The scene's shared windows, reached from any script through instance.
/// </summary>
public class FindObjectManager : MonoBehaviour
{
    public static FindObjectManager instance = null;

    public GameObject _objectMessageBox;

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
}
