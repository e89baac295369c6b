using UnityEngine;

/// <summary>
/// A button of the battle ready screen (its script is not in the first commit): it keeps what the
/// screen tells it (selected, enabled, whether choosing starts with a cost check) and shows it in
/// its label after its name.
/// </summary>
public class BattleReadyButton : MonoBehaviour
{
    public string _name;
    public bool _isSelected = false;
    public bool _isEnable = true;
    public bool _isCostCheck = false;

    void SetButton()
    {
        _isEnable = true;
        UpdateLabel();
    }

    void SetSelected(bool _select)
    {
        _isSelected = _select;
        UpdateLabel();
    }

    void SetButtonEnable(bool _enable)
    {
        _isEnable = _enable;
        UpdateLabel();
    }

    void SetCostCheck(bool _check)
    {
        _isCostCheck = _check;
    }

    void UpdateLabel()
    {
        GetComponent<UILabel>().text = (_isSelected ? "[" + _name + "]" : _name) + (_isEnable ? string.Empty : " (off)");
    }
}
