using System.Collections.Generic;

/// <summary>
/// A saved deck slot: its number, its name (and a new name typed but not yet sent) and the
/// inventory indexes of its characters, sent to the server as "index*index*".
/// </summary>
public class CustomDeckBasic
{
    private int _slotNumber;
    private string _slotName;
    private string _newName = string.Empty;
    private List<uint> _deckList = new List<uint>();

    public CustomDeckBasic(int _slotNumber, string _slotName, string _deckList)
    {
        this._slotNumber = _slotNumber;
        this._slotName = _slotName;
        SetDeckListByString(_deckList);
    }

    public int GetSlotNumber()
    {
        return _slotNumber;
    }

    public string GetSlotName()
    {
        return _slotName;
    }

    public void SetNewName(string _name)
    {
        _newName = _name;
    }

    public string GetNewName()
    {
        return _newName;
    }

    public void CommitName()
    {
        _slotName = _newName;
        _newName = string.Empty;
    }

    public List<uint> GetDeckList()
    {
        return _deckList;
    }

    public void SetDeckList(List<uint> _list)
    {
        _deckList = new List<uint>(_list);
    }

    public void SetDeckListByString(string _text)
    {
        _deckList = CharDeckManager.GetDeckListByString(_text);
    }

    public string GetDeckListByString()
    {
        return CharDeckManager.GetDeckString(_deckList);
    }
}
