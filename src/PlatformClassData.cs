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
}
