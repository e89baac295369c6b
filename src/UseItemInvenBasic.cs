/// <summary>
/// An item in use (a boost): its kind and the resource it is, whose values give its effect.
/// </summary>
public class UseItemInvenBasic
{
    public int _useItemType;
    public int _resourceCode;

    public UseItemInvenBasic(int _useItemType, int _resourceCode)
    {
        this._useItemType = _useItemType;
        this._resourceCode = _resourceCode;
    }

    public ResourcesBasic GetResourceBasic()
    {
        return ResourcesData.GetResourcesBasicByCode(_resourceCode);
    }
}
