/// <summary>
/// Returns the first equipment row with the given code; the XML table is loaded on the first call
/// and kept.
/// </summary>
public static class EquipmentInfoData
{
    private static EquipmentBasicList _equipmentBasicList;

    public static EquipmentBasic GetEquipmentByCode(int _code)
    {
        if (_equipmentBasicList == null)
        {
            _equipmentBasicList = XmlManager.LoadXML("EquipmentBasicList", typeof(EquipmentBasicList)) as EquipmentBasicList;
        }
        return _equipmentBasicList._itemList.Find(x => x._code == _code);
    }
}
