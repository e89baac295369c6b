/*
 * XML shapes for deck slot expansion: a maximum slot amount and a list of index and price rows.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

public class DeckAddSlotPriceBasic
{
    public int _index;
    public int _price;
}

public class CharDeckAddSlotInfoData
{
    public int _maxSlotAmt;

    [XmlElement(Type = typeof(DeckAddSlotPriceBasic))]
    public List<DeckAddSlotPriceBasic> _itemList;
}
