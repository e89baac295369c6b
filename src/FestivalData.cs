/*
 * Finds festival rows by index or by package type in one XML table that GetList loads on first use
 * and keeps. Both lookups scan the list in order and return the first match.
 */
using System.Collections.Generic;

/// <summary>
/// The festival table.
/// </summary>
public static class FestivalData
{
    private static FestivalDataBasicList _festivalDataBasicList;

    private static List<FestivalDataBasic> GetList()
    {
        if (_festivalDataBasicList == null)
        {
            _festivalDataBasicList = XmlManager.LoadXML("FestivalDataBasicList", typeof(FestivalDataBasicList)) as FestivalDataBasicList;
        }
        return _festivalDataBasicList._itemList;
    }

    public static FestivalDataBasic GetFestivalDataBasic(int _index)
    {
        return GetList().Find(r => r._index == _index);
    }

    public static FestivalDataBasic GetFestivalDataBasicByPackageType(int _packageType)
    {
        return GetList().Find(r => r._packageType == _packageType);
    }
}
