/*
 * Mileage XML table, its repeated item elements read into MileageBasic entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class MileageBasicList
{
    [XmlElement(Type = typeof(MileageBasic))]
    public List<MileageBasic> _itemList;
}
