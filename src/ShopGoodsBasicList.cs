/*
 * Shop goods table whose repeated item elements deserialize as GoodsDataBasic entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class ShopGoodsBasicList
{
    [XmlElement(Type = typeof(GoodsDataBasic))]
    public List<GoodsDataBasic> _itemList;
}
