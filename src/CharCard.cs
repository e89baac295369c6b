using UnityEngine;

/// <summary>
/// The character card windows, whose scripts are not in the first commit: the character's name,
/// stars and level.
/// </summary>
public class CharCard : MonoBehaviour
{
    public UILabel _label;

    void SetCharacterSimpleData(BattleCharData _data)
    {
        _label.text = _data.GetChar()._name + " " + new string('*', _data.GetChar()._star) + " Lv " + _data._level;
    }

    void SetCharAbilltyGridInfo(CharCardModalViewerInfo _info)
    {
        SetCharacterSimpleData(_info._battleCharData);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
}
