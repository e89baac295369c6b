using UnityEngine;

/// <summary>
/// The usable character icon of the history's detail window, whose script is not in the first
/// commit: the character's name and level, or nothing for an empty place.
/// </summary>
public class UsableCharIcon : MonoBehaviour
{
    public UILabel _label;

    void SetEmpty()
    {
        _label.text = string.Empty;
    }

    void SetCharIcon(SimpleBattleData _data)
    {
        _label.text = _data.GetCharBasic()._name + " Lv " + _data._level;
    }
}
