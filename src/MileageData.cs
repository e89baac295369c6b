/*
 * Gives the mileage rows, loading the XML table on first call; every call returns the same cached
 * list, so edits to it persist.
 */
using System.Collections.Generic;

/// <summary>
/// The mileage table.
/// </summary>
public static class MileageData
{
    private static MileageBasicList _mileageBasicList;

    public static List<MileageBasic> GetMileageList()
    {
        if (_mileageBasicList == null)
        {
            _mileageBasicList = XmlManager.LoadXML("MileageBasicList", typeof(MileageBasicList)) as MileageBasicList;
        }
        return _mileageBasicList._itemList;
    }
}
