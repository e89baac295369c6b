using UnityEngine;

/// <summary>
/// Plain stand-in for the in-app web view: the event page that it would open once a session, after
/// the lobby's first popups, is written to the log. It lives across scenes, so the session's first
/// open is kept.
/// </summary>
public class WebViewManager : MonoBehaviour
{
    public static WebViewManager instance = null;

    public string _eventPageUrl = "event";
    public bool IsFirstOpen = true;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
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
