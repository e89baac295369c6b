using System.Globalization;

/// <summary>
/// The checks of a typed name or chat text, with the ChatInfoBasicList table.
/// </summary>
public static class ChatInfoData
{
    private static ChatInfoBasicList _chatInfoBasicList;

    public static ChatInfoBasicList Data
    {
        get
        {
            if (_chatInfoBasicList == null)
            {
                _chatInfoBasicList = XmlManager.LoadXML("ChatInfoBasicList", typeof(ChatInfoBasicList)) as ChatInfoBasicList;
            }
            return _chatInfoBasicList;
        }
    }

    /// <summary>
    /// True when the text holds a blank or invisible character: a space, a zero-width character or
    /// the Hangul filler.
    /// </summary>
    public static bool IsStringBlackSpace(string _text)
    {
        foreach (char _char in _text)
        {
            if (char.IsWhiteSpace(_char) || (_char >= '\u200B' && _char <= '\u200F') || _char == '\u3164' || _char == '\uFEFF')
                return true;
        }
        return false;
    }

    /// <summary>
    /// True when every character is printable ASCII or Korean, the languages that names are made of.
    /// </summary>
    public static bool IsSupportLanguageCheck(string _text)
    {
        foreach (char _char in _text)
        {
            if ((_char < ' ' || _char > '~') && !IsKorean(_char))
                return false;
        }
        return true;
    }

    static bool IsKorean(char _char)
    {
        return (_char >= '\uAC00' && _char <= '\uD7A3') || IsKoreanJamo(_char);
    }

    static bool IsKoreanJamo(char _char)
    {
        return (_char >= '\u1100' && _char <= '\u11FF') || (_char >= '\u3131' && _char <= '\u318E');
    }

    /// <summary>
    /// A name of whole Korean syllables, letters and digits that holds no blocked word is NC_OK.
    /// </summary>
    public static NickCheck GetNickNameCheck(string _name)
    {
        foreach (char _char in _name)
        {
            if (IsKoreanJamo(_char))
                return NickCheck.NC_KOR_JAMO;
        }
        foreach (char _char in _name)
        {
            if (!char.IsLetterOrDigit(_char))
                return NickCheck.NC_SPECIAL_STRING;
        }
        foreach (string _block in Data._blockNickList)
        {
            if (CultureInfo.InvariantCulture.CompareInfo.IndexOf(_name, _block, CompareOptions.IgnoreCase) >= 0)
                return NickCheck.NC_BLOCK_NICK;
        }
        return NickCheck.NC_OK;
    }
}
