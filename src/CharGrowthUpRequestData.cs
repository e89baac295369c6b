using System.Collections.Generic;

/// <summary>
/// One character to grow and the material characters chosen for it, one inventory index a slot; 0
/// is an empty slot.
/// </summary>
public class CharGrowthUpRequestData
{
    public List<uint> _stuffList = new List<uint>();

    private uint _targetIndex;

    public CharGrowthUpRequestData(uint _targetIndex, int _stuffSlotCount)
    {
        this._targetIndex = _targetIndex;
        for (int i = 0; i < _stuffSlotCount; ++i)
        {
            _stuffList.Add(0u);
        }
    }

    public uint TargetIndex
    {
        get { return _targetIndex; }
    }

    /// <summary>
    /// True when every material slot holds a character, as an upgrade needs.
    /// </summary>
    public bool IsMaxUpgradeStuff()
    {
        return _stuffList.Count > 0 && !_stuffList.Contains(0u);
    }
}
