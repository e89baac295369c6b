/// <summary>
/// The festival table.
/// </summary>
public static class FestivalData
{
    private static FestivalDataBasicList _festivalDataBasicList;

    public static FestivalDataBasic GetFestivalDataBasic(int _index)
    {
        if (_festivalDataBasicList == null)
        {
            _festivalDataBasicList = XmlManager.LoadXML("FestivalDataBasicList", typeof(FestivalDataBasicList)) as FestivalDataBasicList;
        }
        return _festivalDataBasicList._itemList.Find(r => r._index == _index);
    }

    public static FestivalDataBasic GetFestivalDataBasicByPackageType(int _packageType)
    {
        if (_festivalDataBasicList == null)
        {
            _festivalDataBasicList = XmlManager.LoadXML("FestivalDataBasicList", typeof(FestivalDataBasicList)) as FestivalDataBasicList;
        }
        return _festivalDataBasicList._itemList.Find(r => r._packageType == _packageType);
    }
}
