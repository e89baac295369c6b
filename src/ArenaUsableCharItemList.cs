using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The choice of arena characters by inventory index: starts from the saved list, a tap on a
/// character adds or removes it, and save sends the list and tells the window when it is kept.
/// </summary>
public class ArenaUsableCharItemList : MonoBehaviour
{
    public UILabel _labelSelectList;
    public GameObject _objectSelectWindow;

    private List<uint> _selectList = new List<uint>();

    void Initialize()
    {
        _selectList = new List<uint>(ArenaManager.GetUsableCharList());
        ShowSelectList();
    }

    void OnClickChar(int _invenIndex)
    {
        if (!_selectList.Remove((uint)_invenIndex))
        {
            _selectList.Add((uint)_invenIndex);
        }
        ShowSelectList();
    }

    void OnClickSave()
    {
        WebServerModule.instance.Request(new ArenaUsableCharSaveRequest(_selectList, OnCompleteSave));
    }

    void OnCompleteSave()
    {
        _objectSelectWindow.SendMessage("OnCompleteCharSave");
    }

    void ShowSelectList()
    {
        _labelSelectList.text = LocalTextData.GetLocalText(8808).Replace("@", string.Join(", ", _selectList));
    }
}
