using System.Collections.Generic;

/// <summary>
/// One equipment to grow and the material equipment chosen for it, by inventory index.
/// </summary>
public class EquipGrowRequestData
{
    public uint _targetIndex;
    public List<uint> _stuffList = new List<uint>();

    public EquipGrowRequestData(uint _targetIndex)
    {
        this._targetIndex = _targetIndex;
    }
}
