using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character set up for battle or for the character windows: code, level, skill level, the two
/// equipment slots, transcendence and costume.
/// </summary>
public class BattleCharData
{
    public int _code;
    public int _level;
    public int _skillLevel;
    public int _slot1;
    public int _slot2;
    public int _trans;
    public int _costumeCode;
    public uint _invenIndex;
    public int _gridIndex;
    public int _sequence;
    public bool _isFriend;
    private GameObject _objectChar = null;
    private int _prevCostumeCode = -1;
    private bool _isDie = false;
    private List<BuffParent> _buffList = new List<BuffParent>();

    public BattleCharData(int _code, int _level, int _skillLevel, int _slot1, int _slot2, int _trans, int _costumeCode)
    {
        this._code = _code;
        this._level = _level;
        this._skillLevel = _skillLevel;
        this._slot1 = _slot1;
        this._slot2 = _slot2;
        this._trans = _trans;
        this._costumeCode = _costumeCode;
    }

    public CharDesignBasic GetCharDesignBasic()
    {
        return GetChar().GetCharDesignBasic(_costumeCode);
    }

    /// <summary>
    /// The character of a deck entry: its code, level, skill level, slots and costume.
    /// </summary>
    public BattleCharData(SimpleBattleData _data) : this(_data._code, _data._level, _data._skillLevel, _data._slot1, _data._slot2, _data._selectedTrans, _data._costumeCode)
    {
        this._invenIndex = _data._guid;
        this._gridIndex = _data._position;
    }

    /// <summary>
    /// A character of the user's inventory placed in a deck: its grid position and its turn.
    /// </summary>
    public BattleCharData(CharInvenBasic _inven, int _gridIndex, int _sequence) : this(_inven._code, _inven._level, 0, 0, 0, 0, 0)
    {
        this._invenIndex = _inven._invenIndex;
        this._gridIndex = _gridIndex;
        this._sequence = _sequence;
    }

    public CharBasic GetChar()
    {
        return CharInfoData.GetCharBasicByCode(_code);
    }

    public bool IsBattleCharByFriend()
    {
        return _isFriend;
    }

    public uint GetBattleInvenIndex()
    {
        return _invenIndex;
    }

    public int GetGridIndex()
    {
        return _gridIndex;
    }

    public int GetSequence()
    {
        return _sequence;
    }

    /// <summary>
    /// The character's object on the battle field.
    /// </summary>
    public void SetCharObject(GameObject _object)
    {
        _objectChar = _object;
    }

    public GameObject GetCharObject()
    {
        return _objectChar;
    }

    /// <summary>
    /// The costume worn before a costume change in battle; -1 when none changed.
    /// </summary>
    public int GetPrevCostumeCode()
    {
        return _prevCostumeCode;
    }

    public void SetDie(bool _die)
    {
        _isDie = _die;
    }

    public bool IsDie()
    {
        return _isDie;
    }

    public void AddBuff(BuffParent _parent)
    {
        _buffList.Add(_parent);
    }

    /// <summary>
    /// True when a buff on the character, other than the one given, holds its idle pose still.
    /// </summary>
    public bool IsBuffBoneAnimPause(BuffParent _except)
    {
        for (int i = 0; i < _buffList.Count; ++i)
        {
            if (_buffList[i] != _except && _buffList[i].GetBuffBasic()._boneAnimPause == 1)
            {
                return true;
            }
        }
        return false;
    }
}
