using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The user's owned characters, as the login and the growth, combination and dictionary replies
/// fill them, the characters collected in the dictionary, and whether a change left something new
/// to mark.
/// </summary>
public static class CharInvenManager
{
    private static List<CharInvenBasic> _invenList = new List<CharInvenBasic>();
    private static Dictionary<int, int> _collectionList = new Dictionary<int, int>();
    private static IssueUpdateStateType _issueUpdateState = IssueUpdateStateType.NONE;

    public static void ReGameInit()
    {
        _invenList.Clear();
        _collectionList.Clear();
        _issueUpdateState = IssueUpdateStateType.NONE;
    }

    public static List<CharInvenBasic> GetInvenList()
    {
        return _invenList;
    }

    public static CharInvenBasic GetCharInvenByIndex(uint _invenIndex)
    {
        return _invenList.Find(x => x._invenIndex == _invenIndex);
    }

    public static CharInvenBasic GetCharInvenByUniqueCode(int _uniqueCode)
    {
        return _invenList.Find(x => x.GetUniqueCode() == _uniqueCode);
    }

    public static IssueUpdateStateType GetIssueUpdateState()
    {
        return _issueUpdateState;
    }

    /// <summary>
    /// Adds the character; a new one (not from the login) is collected and marked.
    /// </summary>
    public static void InsertInven(CharInvenBasic _basic, bool _isNew)
    {
        _invenList.Add(_basic);
        if (_isNew)
        {
            _issueUpdateState = IssueUpdateStateType.UPDATE;
            if (!_collectionList.ContainsKey(_basic._code))
            {
                InsertCollectionChar(_basic._code, 1);
            }
        }
    }

    /// <summary>
    /// Removes the characters used up by a growth or combination; 0 is an empty slot. A state other
    /// than NONE marks the change.
    /// </summary>
    public static void RemoveInvenByClient(List<uint> _invenIndexList, IssueUpdateStateType _state)
    {
        for (int i = 0; i < _invenIndexList.Count; ++i)
        {
            if (_invenIndexList[i] != 0u)
            {
                _invenList.RemoveAll(x => x._invenIndex == _invenIndexList[i]);
            }
        }
        if (_state != IssueUpdateStateType.NONE)
        {
            _issueUpdateState = _state;
        }
    }

    /// <summary>
    /// The grown character takes the code that the server gives it.
    /// </summary>
    public static void GrowthUpInven(uint _invenIndex, int _code, GameObject _object)
    {
        CharInvenBasic _basic = GetCharInvenByIndex(_invenIndex);
        if (_basic == null)
        {
            GameUtil.Log("GrowthUpInven not found : " + _invenIndex);
            return;
        }
        _basic._code = _code;
    }

    public static void InsertCollectionChar(int _code, int _state)
    {
        _collectionList[_code] = _state;
    }

    public static int GetCollectionState(int _code)
    {
        int _state;
        _collectionList.TryGetValue(_code, out _state);
        return _state;
    }

    /// <summary>
    /// A grown character whose code the dictionary does not hold yet is collected, and the growth
    /// leaves the dictionary marked.
    /// </summary>
    public static void CheckCollectionUpdate(uint _invenIndex, int _growthWindowType)
    {
        CharInvenBasic _basic = GetCharInvenByIndex(_invenIndex);
        if (_basic != null && !_collectionList.ContainsKey(_basic._code))
        {
            InsertCollectionChar(_basic._code, 1);
            _issueUpdateState = IssueUpdateStateType.UPDATE;
        }
    }

    /// <summary>
    /// True when an unlocked owned character can stand for this material code: the same unique
    /// code, at the material's grade or above.
    /// </summary>
    public static bool IsCombinationStuffByCharCode(int _code)
    {
        return _invenList.Exists(x => x._lock == 0 && x.GetUniqueCode() == _code / 10 && x._code >= _code);
    }
}
