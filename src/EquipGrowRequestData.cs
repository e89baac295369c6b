/// <summary>
/// One equipment to grow, by inventory index.
/// </summary>
public class EquipGrowRequestData
{
    public uint _targetIndex;

    public EquipGrowRequestData(uint _targetIndex)
    {
        this._targetIndex = _targetIndex;
    }
}
