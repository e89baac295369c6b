using UnityEngine;

/// <summary>
/// A sort button of the ready screen's sort window (its script is not in the first commit): a tap
/// hands its sort to the window, and the window's choice marks it, with the order's arrow.
/// </summary>
public class BattleReadyExtendInvenSortButton : MonoBehaviour
{
    public CharSortType _sortType;
    public string _name;
    public GameObject _objectSortWindow;

    public void OnClick()
    {
        _objectSortWindow.SendMessage("OnSelectButton", _sortType);
    }

    void SetSelectedCheck(BattleReadyExtendInvenSortItemData _data)
    {
        bool _isSelected = _data._sortType == _sortType;
        GetComponent<UILabel>().text = _isSelected ? "[" + _name + (_data._sortDescending ? " v]" : " ^]") : _name;
    }
}
