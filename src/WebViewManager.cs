using UnityEngine;

/// <summary>
/// Plain stand-in for the in-app web view: the event page that it would open once a session, after
/// the lobby's first popups, is written to the log.
/// </summary>
public class WebViewManager : MonoBehaviour
{
    public static WebViewManager instance = null;

    public string _eventPageUrl = "event";
    public bool IsFirstOpen = true;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    public void OnProcessEventWebView()
    {
        GameUtil.Log("WebViewManager open " + _eventPageUrl);
    }
}
