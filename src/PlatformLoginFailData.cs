/*
 * Turns the platform SDK's JSON failure message into four strings, each left empty when its key is
 * missing. response_code is read from the top-level object; result_code and result_msg come from
 * the object nested under value.
 */
using System.Collections.Generic;

/// <summary>
/// A refusal from the platform SDK: its response code, result code and message, and which call
/// failed.
/// </summary>
public class PlatformLoginFailData
{
    public string _response_code = string.Empty;
    public string _result_code = string.Empty;
    public string _result_msg = string.Empty;
    public string _apiTypeMsg = string.Empty;

    public PlatformLoginFailData(string _msg, string _apiTypeMsg)
    {
        this._apiTypeMsg = _apiTypeMsg;
        Dictionary<string, object> _dic = PmangPlus.Unity.JSON.FromJson<Dictionary<string, object>>(_msg);

        // Reused for every lookup; each field is copied only when its GetParameter call returns
        // true.
        object _value = null;
        if (PlatformClassData.GetParameter("response_code", _dic, ref _value))
        {
            _response_code = _value.ToString();
        }
        Dictionary<string, object> _valueDic = null;
        if (PlatformClassData.GetParameter("value", _dic, ref _value))
        {
            // Stays null when value is missing or not an object, and that null is what the next
            // two lookups are given.
            _valueDic = _value as Dictionary<string, object>;
        }
        if (PlatformClassData.GetParameter("result_code", _valueDic, ref _value))
        {
            _result_code = _value.ToString();
        }
        if (PlatformClassData.GetParameter("result_msg", _valueDic, ref _value))
        {
            _result_msg = _value.ToString();
        }
    }
}
