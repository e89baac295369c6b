/// <summary>
/// The deck slot table (CharDeckAddSlotInfoData.xml): the price of each extra slot, by the count
/// of slots bought before it.
/// </summary>
public static class CharDeckInfoData
{
    private static CharDeckAddSlotInfoData _charDeckAddSlotInfoData;

    public static int GetAddSlotPrice(byte _addSlotCount)
    {
        if (_charDeckAddSlotInfoData == null)
        {
            _charDeckAddSlotInfoData = XmlManager.LoadXML("CharDeckAddSlotInfoData", typeof(CharDeckAddSlotInfoData)) as CharDeckAddSlotInfoData;
        }
        DeckAddSlotPriceBasic _basic = _charDeckAddSlotInfoData._itemList.Find(x => x._index == _addSlotCount);
        if (_basic == null)
        {
            _basic = _charDeckAddSlotInfoData._itemList[_charDeckAddSlotInfoData._itemList.Count - 1];
        }
        return _basic._price;
    }
}
