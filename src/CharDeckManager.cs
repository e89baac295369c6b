using System.Collections.Generic;

/// <summary>
/// The user's saved decks from the server (the custom deck slots, the duel, new star duel and guild
/// decks), and the deck that the ready screen edits with the deck it started from.
/// </summary>
public static class CharDeckManager
{
    private static List<CustomDeckBasic> _customDeckList = new List<CustomDeckBasic>();
    private static List<uint> _duelDeckList = new List<uint>();
    private static List<uint> _newStarDuelDeckList = new List<uint>();
    private static List<uint> _guildDeckList = new List<uint>();
    private static List<uint> _originalDeckList = new List<uint>();

    public static List<uint> GetDeckListByString(string _text)
    {
        List<uint> _list = new List<uint>();
        if (string.IsNullOrEmpty(_text))
        {
            return _list;
        }
        foreach (string _index in _text.Split('*'))
        {
            uint _value;
            if (uint.TryParse(_index, out _value) && _value != 0)
            {
                _list.Add(_value);
            }
        }
        return _list;
    }

    public static string GetDeckString(List<uint> _list)
    {
        string _text = string.Empty;
        foreach (uint _index in _list)
        {
            _text += _index + "*";
        }
        return _text;
    }

    /// <summary>
    /// Empty slots up to the user's slot count (the default ones and those bought).
    /// </summary>
    public static void InitCustomDeckByServerData()
    {
        _customDeckList.Clear();
        for (int i = 1, max = UserDataManager.UserData.GetMaxSaveSlot(); i <= max; ++i)
        {
            _customDeckList.Add(new CustomDeckBasic(i, string.Empty, string.Empty));
        }
    }

    public static void SetCustomDeckServerRequest(int _no, string _title, string _deckList)
    {
        CustomDeckBasic _basic = GetCustomDeckBasicByKey(_no);
        if (_basic == null)
        {
            _basic = new CustomDeckBasic(_no, _title, _deckList);
            _customDeckList.Add(_basic);
            return;
        }
        _basic.SetNewName(_title);
        _basic.CommitName();
        _basic.SetDeckListByString(_deckList);
    }

    public static CustomDeckBasic GetCustomDeckBasicByKey(int _key)
    {
        return _customDeckList.Find(x => x.GetSlotNumber() == _key);
    }

    public static List<CustomDeckBasic> GetCustomDeckList()
    {
        return _customDeckList;
    }

    /// <summary>
    /// A bought slot: an empty deck after the last slot.
    /// </summary>
    public static void AddNewCustomDeckBasic()
    {
        int _number = _customDeckList.Count == 0 ? 1 : _customDeckList[_customDeckList.Count - 1].GetSlotNumber() + 1;
        _customDeckList.Add(new CustomDeckBasic(_number, string.Empty, string.Empty));
    }

    public static void InitDuelDeckByServerData()
    {
        _duelDeckList.Clear();
    }

    public static void SetDuelDeckServerRequest(string _deckList)
    {
        _duelDeckList = GetDeckListByString(_deckList);
    }

    public static void InitNewStarDuelDeckByServerData()
    {
        _newStarDuelDeckList.Clear();
    }

    public static void SetNewStarDuelDeckServerRequest(string _deckList)
    {
        _newStarDuelDeckList = GetDeckListByString(_deckList);
    }

    public static void InitGuildDeckByServerData()
    {
        _guildDeckList.Clear();
    }

    public static void SetGuildDeckServerRequest(string _deckList)
    {
        _guildDeckList = GetDeckListByString(_deckList);
    }

    /// <summary>
    /// The deck that the ready screen started from; IsDeckChange compares the edited deck with it.
    /// </summary>
    public static void SetOriginalDeck(List<uint> _list)
    {
        _originalDeckList = new List<uint>(_list);
    }

    public static bool IsDeckChange()
    {
        List<uint> _current = BattlePlayManager.GetOwnerPlayData().GetDeckInvenIndexList();
        if (_current.Count != _originalDeckList.Count)
        {
            return true;
        }
        for (int i = 0; i < _current.Count; ++i)
        {
            if (_current[i] != _originalDeckList[i])
            {
                return true;
            }
        }
        return false;
    }
}
