using UnityEngine;

/// <summary>
/// A row of the bonus experience tooltip (its script is not in the first commit): where the bonus
/// came from and how much, with a line under it unless it is the last row.
/// </summary>
public class BonusExpTooltipItem : MonoBehaviour
{
    public UILabel _labelExp;
    public GameObject _objectLine;

    void SetExpText(BonusExpData _data)
    {
        string _name = string.Empty;
        switch (_data._type)
        {
            case BonusExpType.STAREXP:
                _name = "Star bonus";
                break;
            case BonusExpType.SPLITEXP:
                _name = "Shared bonus";
                break;
            case BonusExpType.BOOSTEXP:
                _name = "Experience boost";
                break;
            case BonusExpType.WEEKBOOSTEXP:
                _name = "Weekly boost";
                break;
        }
        _labelExp.text = _name + " +" + _data._exp;
        _objectLine.SetActive(true);
    }

    void SetLastItemLineActive()
    {
        _objectLine.SetActive(false);
    }
}
