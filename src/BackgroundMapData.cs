/// <summary>
/// The battle background table, read once from XML.
/// </summary>
public static class BackgroundMapData
{
    private static BackgroundMapBasicList _backgroundMapBasicList;

    /// <summary>
    /// The map path of the background, which the loading screen shows; empty for an unknown index.
    /// </summary>
    public static string GetUiMapPath(int _index)
    {
        if (_backgroundMapBasicList == null)
        {
            _backgroundMapBasicList = XmlManager.LoadXML("BackgroundMapBasicList", typeof(BackgroundMapBasicList)) as BackgroundMapBasicList;
        }
        BackgroundMapBasic _basic = _backgroundMapBasicList._itemList.Find(x => x._index == _index);
        return _basic == null ? string.Empty : _basic._uiMapPath;
    }
}
