using UnityEngine;

/// <summary>
/// The icon of an item: the resource's name and how many of it the user owns.
/// </summary>
public class ItemIcon : MonoBehaviour
{
    public UILabel _labelCount;

    void SetResourcesInvenBasic(ResourcesBasic _basic)
    {
        _labelCount.text = string.Format("{0} x{1}", _basic._nameNoneBB, ItemInvenManager.GetItemInvenCountByCode((int)ItemInvenBasic.ItemCategory.IC_RESOURCE, _basic._code));
    }
}
