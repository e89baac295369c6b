using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Sends requests to the game server: POSTs the request JSON to API name under the server address,
/// parses the reply and hands the result to the request. Until the address list names the game
/// server, requests go to the address in the settings.
/// </summary>
public class WebServerModule : MonoBehaviour
{
    private static WebServerModule _instance = null;

    private string _gameServerURL = string.Empty;

    /// <summary>
    /// The request whose network error the message box shows; its OK sends it again.
    /// </summary>
    private WebRequestBasic _failedRequest = null;

    public static WebServerModule instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject _object = new GameObject("WebServerModule");
                DontDestroyOnLoad(_object);
                _instance = _object.AddComponent<WebServerModule>();
            }
            return _instance;
        }
    }

    public void SetGameServerURL(string _url)
    {
        _gameServerURL = _url;
    }

    public string GetServerURL()
    {
        return string.IsNullOrEmpty(_gameServerURL) ? AppLocaleData.GetServerURL() : _gameServerURL;
    }

    public void Request(WebRequestBasic _request)
    {
        StartCoroutine(SendRequest(_request));
    }

    IEnumerator SendRequest(WebRequestBasic _request)
    {
        string _url = GetServerURL() + "api/" + _request.GetAPIName();
        UnityWebRequest _webRequest = UnityWebRequest.Post(_url, _request.GetRequestText());
        _webRequest.SetRequestHeader("Content-Type", "application/json");
        _webRequest.timeout = 10;
        yield return _webRequest.SendWebRequest();

        if (_webRequest.isNetworkError || _webRequest.isHttpError)
        {
            GameUtil.Log("WebServerModule " + _request.GetAPIName() + " : " + _webRequest.error);
            _failedRequest = _request;
            if (FindObjectManager.instance != null)
            {
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(AppPatchTextData.GetLocalText(5) + "\n" + _webRequest.error, gameObject, MsgBoxType.MSG_SHADOW_OK, 0.0f, MsgCommandType.MCT_OK));
            }
            yield break;
        }

        JSONObject _json = new JSONObject(_webRequest.downloadHandler.text);
        if (_request.OnRequestParse(_json) == 0)
        {
            _request.OnComplete();
        }
    }

    void OnMsgOk()
    {
        if (_failedRequest != null)
        {
            WebRequestBasic _request = _failedRequest;
            _failedRequest = null;
            Request(_request);
        }
    }

    /// <summary>
    /// The server found the anti-cheat check's answer wrong: the box says so, and nothing is sent
    /// again.
    /// </summary>
    public void ExceptionXigncodeNotMatch()
    {
        if (FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(6914), gameObject, MsgBoxType.MSG_SHADOW_OK, 0.0f, MsgCommandType.MCT_OK));
        }
        _failedRequest = null;
    }
}
