using UnityEngine;

/// <summary>
/// What a card viewer or an equip request is about: the goods' type, code and count (an
/// equipment's slot), the character and the other inventory index, and whom to tell on close (the
/// viewer closes on its tap, whatever the caller asks).
/// </summary>
public class ViewerCardInfo
{
    private int _type;
    private int _code;
    private int _count;
    private uint _charInvenIndex;
    private uint _otherInvenIndex;
    private GameObject _objectTarget;
    private string _functionName;

    public ViewerCardInfo(int _type, int _code, int _count, uint _charInvenIndex = 0, uint _otherInvenIndex = 0, GameObject _objectParent = null, GameObject _objectTarget = null, string _functionName = null, bool _isClose = true, int _value = 0)
    {
        this._type = _type;
        this._code = _code;
        this._count = _count;
        this._charInvenIndex = _charInvenIndex;
        this._otherInvenIndex = _otherInvenIndex;
        this._objectTarget = _objectTarget;
        this._functionName = _functionName;
    }

    public ViewerCardInfo(ViewerCardType _type, int _code, int _count, uint _charInvenIndex = 0, uint _otherInvenIndex = 0, GameObject _objectParent = null, GameObject _objectTarget = null, string _functionName = null, bool _isClose = true, int _value = 0)
        : this((int)_type, _code, _count, _charInvenIndex, _otherInvenIndex, _objectParent, _objectTarget, _functionName, _isClose, _value)
    {
    }

    public uint GetCharInvenIndex()
    {
        return _charInvenIndex;
    }

    public uint GetOtherInvenIndex()
    {
        return _otherInvenIndex;
    }

    public int GetCount()
    {
        return _count;
    }

    public int GetCardType()
    {
        return _type;
    }

    public int GetCode()
    {
        return _code;
    }

    /// <summary>
    /// Tells the target that the viewer closed, when one was given.
    /// </summary>
    public void OnClose()
    {
        if (_objectTarget != null && !string.IsNullOrEmpty(_functionName))
        {
            _objectTarget.SendMessage(_functionName);
        }
    }
}
