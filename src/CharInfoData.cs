public static class CharInfoData
{
    private static CharBasicList _charBasicList;

    private static void LoadXML()
    {
        if (_charBasicList == null)
        {
            _charBasicList = XmlManager.LoadXML("CharBasicList", typeof(CharBasicList)) as CharBasicList;
        }
    }

    public static CharBasic GetCharBasicByCode(int _code)
    {
        LoadXML();
        return _charBasicList._itemList.Find(x => x._code == _code);
    }

    public static CharBasic GetCharBasicByUniqueCode(int _uniqueCode)
    {
        LoadXML();
        return _charBasicList._itemList.Find(x => x.GetUniqueCode() == _uniqueCode);
    }
}
