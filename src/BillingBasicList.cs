/*
 * XML-serialized list of billing rows, each element read as BillingDataBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class BillingBasicList
{
    [XmlElement(Type = typeof(BillingDataBasic))]
    public List<BillingDataBasic> _itemList;
}
