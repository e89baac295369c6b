/// <summary>
/// GetBasicList loads the TerritorialBasicList XML once, keeps it in a static field, and returns
/// that object.
/// </summary>
public static class TerritorialData
{
    private static TerritorialBasicList _territorialBasicList;

    public static TerritorialBasicList GetBasicList()
    {
        if (_territorialBasicList == null)
        {
            _territorialBasicList = XmlManager.LoadXML("TerritorialBasicList", typeof(TerritorialBasicList)) as TerritorialBasicList;
        }
        return _territorialBasicList;
    }
}
