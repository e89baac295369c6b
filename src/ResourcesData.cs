/// <summary>
/// The resource item table.
/// </summary>
public static class ResourcesData
{
    private static ResourcesBasicList _resourcesBasicList;

    public static ResourcesBasic GetResourcesBasicByCode(int _code)
    {
        if (_resourcesBasicList == null)
        {
            _resourcesBasicList = XmlManager.LoadXML("ResourcesBasicList", typeof(ResourcesBasicList)) as ResourcesBasicList;
        }
        return _resourcesBasicList._itemList.Find(r => r._code == _code);
    }
}
