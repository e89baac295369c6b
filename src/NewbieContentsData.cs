/// <summary>
/// Reads the NewbieContentsBasicList table, which LoadXML deserializes once and each getter calls
/// for first; GetDefaultDeckSlot returns that table's _defaultDeckSlot value.
/// </summary>
public static class NewbieContentsData
{
    private static NewbieContentsBasicList _newbieContentsBasicList;

    private static void LoadXML()
    {
        if (_newbieContentsBasicList == null)
        {
            _newbieContentsBasicList = XmlManager.LoadXML("NewbieContentsBasicList", typeof(NewbieContentsBasicList)) as NewbieContentsBasicList;
        }
    }

    public static int GetDefaultDeckSlot()
    {
        LoadXML();
        return _newbieContentsBasicList._defaultDeckSlot;
    }
}
