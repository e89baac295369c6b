/*
 * Shows one currency as an icon sprite and a label, and passes taps on to a trigger object set
 * beforehand. SetCurrencyIcon stores the type that SetItemCount reads for the label's currency
 * name, so it must run before any count update.
 */
using UnityEngine;

/// <summary>
/// A currency's icon with an amount; a tap tells the trigger the icon's unique index.
/// </summary>
public class CurrencyIcon : MonoBehaviour
{
    public UISprite _spriteIcon;
    public UILabel _labelCount;

    private GameObject _objectEventTrigger = null;
    private uint _uniqueIndex = 0;
    private CURRENCY_TYPE _type;

    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }

    void SetUniqueIndex(uint _index)
    {
        _uniqueIndex = _index;
    }

    void SetCurrencyIcon(CurrencyIconData _data)
    {
        _type = _data._type;
        _spriteIcon.spriteName = ElementResourceData.GetElementResourceIconPath((int)_data._type, 0);
        // With IconCount.NONE the label gets the bare name, and no count is written.
        if (_data._iconCount == IconCount.NONE)
        {
            // The row beside the icon shows the count.
            _labelCount.text = LocalTextData.GetCurrencyNameNoneBB((int)_type);
            return;
        }
        SetItemCount(_data._count);
    }

    void SetItemCount(int _count)
    {
        // E.g. a count of 30 reads as the currency name, a space, then 30.
        _labelCount.text = LocalTextData.GetCurrencyNameNoneBB((int)_type) + " " + _count;
    }

    void OnClick()
    {
        if (_objectEventTrigger != null)
        {
            _objectEventTrigger.SendMessage("OnSelectTrigger", _uniqueIndex);
        }
    }

    void OnColliderEnabled(bool _isEnabled)
    {
        Collider _collider = GetComponent<Collider>();
        if (_collider != null)
        {
            _collider.enabled = _isEnabled;
        }
    }
}
