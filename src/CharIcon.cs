using UnityEngine;

/// <summary>
/// A character's icon: its picture, type, name with stars and level; a tap tells the trigger the
/// icon's unique index.
/// </summary>
public class CharIcon : MonoBehaviour
{
    public UISprite _spriteChar;
    public UISprite _spriteType;
    public UILabel _labelName;
    public GameObject _objectLevel;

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

    void DisableLevel()
    {
        _objectLevel.SetActive(false);
    }

    void SetLevelByData(IconLevelData _data)
    {
        _objectLevel.GetComponent<UILabel>().text = "Lv " + _data._level;
    }

    void SetStar(CharBasic _basic)
    {
        _labelName.text = _basic._name + " " + new string('*', _basic._star);
    }

    void SetCharPath(string _path)
    {
        _spriteChar.spriteName = _path;
    }

    void SetCharType(int _type)
    {
        _spriteType.spriteName = "type_" + _type;
    }

    void OnClick()
    {
        if (_objectEventTrigger != null)
        {
            _objectEventTrigger.SendMessage("OnSelectTrigger", _uniqueIndex);
        }
    }

    /// <summary>
    /// Greys the icon out (a character the user lacks) or shows it as it is.
    /// </summary>
    void SetDisable(bool _isDisable)
    {
        _spriteChar.color = _isDisable ? Color.gray : Color.white;
    }

    /// <summary>
    /// Whether the icon takes taps.
    /// </summary>
    void OnColliderEnabled(bool _isEnabled)
    {
        Collider _collider = GetComponent<Collider>();
        if (_collider != null)
        {
            _collider.enabled = _isEnabled;
        }
    }
}
