/// <summary>
/// A reward that battles brought, summed over the battles: its goods type, code, count, the
/// equipment it is (for equipment) and two extra values.
/// </summary>
public class BattleRewardBasic
{
    public int _type;
    public int _code;
    public int _count;
    public EquipmentBasic _equipmentBasic;
    public int _magicValue1;
    public int _magicValue2;

    public BattleRewardBasic(int _type, int _code, int _count, EquipmentBasic _equipmentBasic, int _magicValue1, int _magicValue2)
    {
        this._type = _type;
        this._code = _code;
        this._count = _count;
        this._equipmentBasic = _equipmentBasic;
        this._magicValue1 = _magicValue1;
        this._magicValue2 = _magicValue2;
    }
}
