using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Texts of the game, read from the LocalText table: one "index, tab, text" line each, with \n for a
/// line break.
/// </summary>
public static class LocalTextData
{
    /// <summary>
    /// Where a text names the platform that the user links or signs in with.
    /// </summary>
    public const string PLATFORM_NAME_TAG = "{platform}";

    /// <summary>
    /// A currency's name is the text at this index plus its element type.
    /// </summary>
    public const int CURRENCY_NAME_INDEX = 9000;

    private static Dictionary<int, string> _textList = null;

    public static string GetLocalText(int _index)
    {
        if (_textList == null)
        {
            _textList = AppPatchTextData.LoadTextTable("LocalText");
        }

        string _text;
        if (_textList.TryGetValue(_index, out _text))
        {
            return _text;
        }
        return "LocalText " + _index;
    }

    /// <summary>
    /// The text with the platform's name in place of its platform tag.
    /// </summary>
    public static string RepleaceStringByPlatformLoginType(PlatformLoginType _type, string _text)
    {
        string _name = _type.ToString();
        return _text.Replace(PLATFORM_NAME_TAG, _name.Substring(0, 1) + _name.Substring(1).ToLower());
    }

    /// <summary>
    /// The currency's name without the colour codes ([ffcc00] ... [-]) that a label would draw.
    /// </summary>
    public static string GetCurrencyNameNoneBB(int _type)
    {
        return Regex.Replace(GetLocalText(CURRENCY_NAME_INDEX + _type), @"\[([0-9a-fA-F]{6}|-)\]", string.Empty);
    }
}
