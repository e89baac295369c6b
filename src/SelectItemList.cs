using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The growth screen's list of characters or equipment to pick from: it shows the inventory
/// indexes that it is given, sorted by grade in the direction the window sets, and keeps the
/// picks that the window confirms.
/// </summary>
public class SelectItemList : MonoBehaviour
{
    public UILabel _label;
    public bool _isEquipment;
    public List<uint> _indexList = new List<uint>();
    public bool _isDescending;
    public int _confirmCount;
    public object _stuffList;

    void SetSortType(SortInfoData _data)
    {
        _isDescending = _data._isDescending;
    }

    void SetSortType(EquipSortInfoData _data)
    {
        _isDescending = _data._isDescending;
    }

    void Initialize(List<uint> _list)
    {
        _indexList = new List<uint>(_list);
        UpdateGridItem();
    }

    void SetStuffList(object _list)
    {
        _stuffList = _list;
    }

    int Grade(uint _index)
    {
        if (_isEquipment)
            return EquipmentInfoData.GetEquipmentByCode(EquipInvenManager.GetEquipInvenByIndex(_index)._code)._subBasic._powerGrade;
        return CharInvenManager.GetCharInvenByIndex(_index).GetGrade();
    }

    void UpdateGridItem()
    {
        // OrderBy keeps the given order among equal grades.
        _indexList = _isDescending ? _indexList.OrderByDescending(Grade).ToList() : _indexList.OrderBy(Grade).ToList();
        _label.text = string.Join("\n", _indexList.Select(x => x + " grade " + Grade(x)));
    }

    void UpdateTargetList()
    {
        ++_confirmCount;
    }
}
