/*
 * Shows one banned-character slot. Awake instantiates a CharIcon prefab as a child, SetData
 * (reached by message) fills that icon and the name object from a CharBasic, and OnClickCharInfo
 * opens the simple character card window for the stored character built at its maximum growth
 * level.
 */
using UnityEngine;

public class NewStarDuelBanCharIcon : MonoBehaviour 
{
    public GameObject _objectCharName;

    private CharBasic _charBasic;
    private GameObject _objectCharIcon;

    private void Awake()
    {
        _objectCharIcon = Instantiate(Resources.Load("Prefabs/Icon/CharIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
        Transform _tranform = _objectCharIcon.transform;
        // Sets the parent first, then resets scale and local position, so the icon sits exactly on
        // the slot's origin.
        _tranform.parent = this.transform;
        _tranform.localScale = Vector3.one;
        _tranform.localPosition = Vector3.zero;
    }

    public void OnClickCharInfo()
    {
        // A click before any valid SetData does nothing.
        if(_charBasic == null)
        {
            return;
        }

        // The level passed in is the character's _maxLevel narrowed to short.
        BattleCharData _battleChar = new BattleCharData(GameUtil.ConvertSimpleByCharCode(_charBasic._code, (short)_charBasic._growthInfo._maxLevel, 0));
        GameObject _objectCharCardWindow = FindObjectManager.instance.GetObject("CharCardSimpleWindow");
        if (_objectCharCardWindow != null)
        {
            _objectCharCardWindow.SetActive(true);
            _objectCharCardWindow.SendMessage("SetCharacterSimpleData", _battleChar);
        }
    }

    void SetData(CharBasic _banCharBasic)
    {
        // Null input keeps the previous character and icon unchanged.
        if (_banCharBasic == null)
        {
            return;
        }

        _charBasic = _banCharBasic;

        if (_objectCharIcon != null)
        {
            _objectCharIcon.SetActive(true);
            _objectCharIcon.SendMessage("SetStar", _charBasic);
            _objectCharIcon.SendMessage("SetCharPath", _charBasic.GetCharDesignBasic(0)._uiIconImageName);
            _objectCharIcon.SendMessage("SetCharType", _charBasic._type);
            _objectCharIcon.SendMessage("DisableLevel");
        }

        _objectCharName.SendMessage("SetText", _charBasic._name);
    }
}
