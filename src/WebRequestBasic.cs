using UnityEngine;

/// <summary>
/// Base of every request to the game server: the API name, the request JSON that the constructor
/// fills, and the reply parse that returns the result code. WebServerModule sends it and calls the
/// delegate when the result is 0.
/// </summary>
public abstract class WebRequestBasic
{
    public delegate void RequestCompleteDelegate();

    protected JSONObject _requestJson = new JSONObject();

    private string _apiName;
    private RequestCompleteDelegate _onDelegate;

    public WebRequestBasic(string _apiName, RequestCompleteDelegate _onDelegate = null)
    {
        this._apiName = _apiName;
        this._onDelegate = _onDelegate;
    }

    public string GetAPIName()
    {
        return _apiName;
    }

    public string GetRequestText()
    {
        return _requestJson.ToString();
    }

    /// <summary>
    /// Reads the reply and returns its result code; 0 is success.
    /// </summary>
    public abstract int OnRequestParse(JSONObject _json);

    public void OnComplete()
    {
        if (_onDelegate != null)
        {
            _onDelegate();
        }
    }

    /// <summary>
    /// The field's value as text, or an empty string when the reply has no such field.
    /// </summary>
    public static string GetJsonToString(JSONObject _json, string _key)
    {
        JSONObject _field = _json.GetField(_key);
        if (_field == null)
        {
            return string.Empty;
        }
        switch (_field.type)
        {
            case JSONObject.Type.STRING:
                return _field.str;
            case JSONObject.Type.NUMBER:
                return _field.n.ToString(System.Globalization.CultureInfo.InvariantCulture);
            case JSONObject.Type.BOOL:
                return _field.b ? "true" : "false";
            case JSONObject.Type.NULL:
                return string.Empty;
            default:
                return _field.ToString();
        }
    }

    /// <summary>
    /// The same for the request files that call it through this; the static one is for those that
    /// name the class.
    /// </summary>
    public string GetJsonToString(JSONObject _json, object _key)
    {
        return GetJsonToString(_json, (string)_key);
    }

    /// <summary>
    /// Shared ending of OnRequestParse: a failure that the request did not handle itself shows the
    /// server's result code in the message box.
    /// </summary>
    public static int RequestComplete(int _result)
    {
        if (_result != 0 && FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(AppPatchTextData.GetLocalText(8).Replace("@", _result.ToString()), null, MsgBoxType.MSG_SHADOW_OK));
        }
        return _result;
    }

    /// <summary>
    /// The same for the request files that call it through base; the static one is for those that
    /// name the class.
    /// </summary>
    protected int RequestComplete(long _result)
    {
        return RequestComplete((int)_result);
    }
}
