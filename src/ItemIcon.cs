using UnityEngine;

/// <summary>
/// The icon of an item: the resource's or random box's name and how many of it the user owns; a
/// random box tells its trigger when tapped.
/// </summary>
public class ItemIcon : MonoBehaviour
{
    public UILabel _labelCount;

    void SetResourcesInvenBasic(ResourcesBasic _basic)
    {
        _labelCount.text = string.Format("{0} x{1}", _basic._nameNoneBB, ItemInvenManager.GetItemInvenCountByCode((int)ItemInvenBasic.ItemCategory.IC_RESOURCE, _basic._code));
    }

    private GameObject _objectEventTrigger = null;
    private uint _uniqueIndex = 0;

    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }

    void SetUniqueIndex(uint _index)
    {
        _uniqueIndex = _index;
    }

    /// <summary>
    /// Shows a random box (a stage's first win reward, a mileage reward) by its name and how many the user owns.
    /// </summary>
    void SetRandomBoxBasic(RandomBoxBasic _basic)
    {
        _labelCount.text = string.Format("{0} x{1}", _basic._nameNoneBB, ItemInvenManager.GetItemInvenCountByCode((int)ItemInvenBasic.ItemCategory.IC_RANDOM_BOX, _basic._index));
    }

    /// <summary>
    /// A tap tells the trigger the icon's unique index.
    /// </summary>
    void OnClick()
    {
        if (_objectEventTrigger != null)
        {
            _objectEventTrigger.SendMessage("OnSelectTrigger", _uniqueIndex);
        }
    }
}
