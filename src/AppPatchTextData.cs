using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts of the patch and title scenes, read from the AppPatchText table: one "index, tab, text"
/// line each, with \n for a line break.
/// </summary>
public static class AppPatchTextData
{
    private static Dictionary<int, string> _textList = null;

    public static string GetLocalText(int _index)
    {
        if (_textList == null)
        {
            _textList = LoadTextTable("AppPatchText");
        }

        string _text;
        if (_textList.TryGetValue(_index, out _text))
        {
            return _text;
        }
        return "AppPatchText " + _index;
    }

    /// <summary>
    /// Reads a text table: one "index, tab, text" line each, with \n for a line break.
    /// </summary>
    public static Dictionary<int, string> LoadTextTable(string _name)
    {
        Dictionary<int, string> _table = new Dictionary<int, string>();
        TextAsset _asset = Resources.Load<TextAsset>(_name);
        foreach (string _line in _asset.text.Split('\n'))
        {
            string[] _split = _line.TrimEnd('\r').Split('\t');
            int _key;
            if (_split.Length >= 2 && int.TryParse(_split[0], out _key))
            {
                _table[_key] = _split[1].Replace("\\n", "\n");
            }
        }
        return _table;
    }
}
