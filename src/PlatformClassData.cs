using System.Collections.Generic;

/// <summary>
/// Reads values out of the platform SDK's reply messages.
/// </summary>
public static class PlatformClassData
{
    /// <summary>
    /// Puts the key's value into _value and returns true, or returns false when the key is absent.
    /// </summary>
    public static bool GetParameter(string _key, Dictionary<string, object> _dic, ref object _value)
    {
        if (_dic == null || !_dic.ContainsKey(_key))
        {
            return false;
        }
        _value = _dic[_key];
        return true;
    }

    /// <summary>
    /// The HTTP response code of a failed call as the failure text shows it for support; "-" when
    /// the reply had none.
    /// </summary>
    public static string FailResultToResponseCode(string _responseCode)
    {
        return "RESPONSE " + (string.IsNullOrEmpty(_responseCode) ? "-" : _responseCode);
    }

    /// <summary>
    /// The platform's result code of a failed call as the failure text shows it for support; "-"
    /// when the reply had none.
    /// </summary>
    public static string FailResultToResultCode(string _resultCode)
    {
        return "RESULT " + (string.IsNullOrEmpty(_resultCode) ? "-" : _resultCode);
    }
}
