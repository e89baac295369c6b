using UnityEngine;

/// <summary>
/// The characters saved for the arena, loaded from the server, and the button that opens the window
/// to change them.
/// </summary>
public class ArenaUsableCharContain : MonoBehaviour
{
    public UILabel _labelCharList;
    public GameObject _objectSelectWindow;

    void SetData()
    {
        WebServerModule.instance.Request(new ArenaUsableCharSelectRequest(UpdateData));
    }

    void UpdateData()
    {
        _labelCharList.text = LocalTextData.GetLocalText(8808).Replace("@", string.Join(", ", ArenaManager.GetUsableCharList()));
    }

    void OnClickChange()
    {
        _objectSelectWindow.SetActive(true);
        _objectSelectWindow.SendMessage("SetEventTrigger", gameObject);
        _objectSelectWindow.SendMessage("SetData");
    }
}
