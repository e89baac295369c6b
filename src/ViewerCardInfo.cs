using UnityEngine;

/// <summary>
/// What the card viewer shows: goods of a type, code and count (or the equipment slot, for the
/// equipment requests), the inventory indexes it concerns, and whom to tell when it closes.
/// </summary>
public class ViewerCardInfo
{
    private int _type;
    private int _code;
    private int _count;
    private uint _charInvenIndex;
    private uint _otherInvenIndex;
    private GameObject _objectEventTrigger;
    private string _eventFunctionName;

    public ViewerCardInfo(int _type, int _code, int _count, uint _charInvenIndex = 0, uint _otherInvenIndex = 0, object _data = null,
        GameObject _objectEventTrigger = null, string _eventFunctionName = "", bool _isShowButton = true, int _value = 0)
    {
        this._type = _type;
        this._code = _code;
        this._count = _count;
        this._charInvenIndex = _charInvenIndex;
        this._otherInvenIndex = _otherInvenIndex;
        this._objectEventTrigger = _objectEventTrigger;
        this._eventFunctionName = _eventFunctionName;
    }

    public int GetCardType()
    {
        return _type;
    }

    public int GetCode()
    {
        return _code;
    }

    public int GetCount()
    {
        return _count;
    }

    public uint GetCharInvenIndex()
    {
        return _charInvenIndex;
    }

    public uint GetOtherInvenIndex()
    {
        return _otherInvenIndex;
    }

    /// <summary>
    /// Tells the trigger that the viewer closed, when one was given.
    /// </summary>
    public void OnClose()
    {
        if (_objectEventTrigger != null && !string.IsNullOrEmpty(_eventFunctionName))
        {
            _objectEventTrigger.SendMessage(_eventFunctionName);
        }
    }
}
