/// <summary>
/// An owned equipment: its inventory index, code and lock.
/// </summary>
public class EquipInvenBasic
{
    public uint _invenIndex;
    public int _code;
    public int _lock;

    public EquipInvenBasic(uint _invenIndex, int _code, int _lock)
    {
        this._invenIndex = _invenIndex;
        this._code = _code;
        this._lock = _lock;
    }
}
