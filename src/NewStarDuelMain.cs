using UnityEngine;

/// <summary>
/// The new star duel's main window, whose script is not in the first commit: the first entry on
/// this device shows the intro window, each entry shows this week's bans in its widget, and the
/// intro's button asks for the deck setting (the new star duel's own deck screen, not built).
/// </summary>
public class NewStarDuelMain : MonoBehaviour
{
    public GameObject _objectNewbieWindow;
    public GameObject _objectBanCharWidget;
    public GameObject _objectPvpModeMenu;

    void OnEnable()
    {
        StartCoroutine(EnterProcess());
    }

    /// <summary>
    /// Waits a frame, so that the widget and the intro window have woken.
    /// </summary>
    System.Collections.IEnumerator EnterProcess()
    {
        yield return null;
        _objectBanCharWidget.SendMessage("SetData");
        if (PlayerPrefs.GetInt("NewStarDuelNewbie", 0) == 0)
        {
            PlayerPrefs.SetInt("NewStarDuelNewbie", 1);
            _objectNewbieWindow.SetActive(true);
            _objectNewbieWindow.SendMessage("SetEventTrigger", gameObject);
            _objectNewbieWindow.SendMessage("SetShow");
        }
    }

    void OnClickDeckSetting()
    {
        Debug.Log("NewStarDuelMain OnClickDeckSetting: the deck setting screen is not in the build");
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        _objectPvpModeMenu.SetActive(true);
    }
}
