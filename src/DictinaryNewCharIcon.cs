/*
 * Shows or hides a new-character marker, made of an icon and a localized label, depending on
 * whether a dictionary entry matches the new-character list. On enable it checks all dictionary
 * entries for the lobby button, while other callers can check a single sort tab or a single
 * selected entry. Each check ends in SetTitleCodeObject or hides this object, so the marker's
 * visibility follows the last check.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictinaryNewCharIcon : MonoBehaviour {

    public GameObject _NewCharicon;
    public GameObject _NewCharlabel;
    
    public void OnEnable()
    {
        SetLobbyDictinaryButton();
    }

    /// <summary>
    /// Walks the new-character list in order and stops at the first title code that has a
    /// dictionary entry with this tab's filter type. An empty list or no match hides the marker.
    /// </summary>
    public void SetDicinarySortTabNewCharLabel(int tabnumber)          // 도감 상단의 SortTab에 NewChar 레이블을 붙임
    {
        List<CharDictionaryBasic> charDictionaryBasicList = CharDictionaryData.GetCharDictionaryList();
        List<NewCharDictionaryBasic> NewCharList = CharDictionaryData.GetNewCharDictionaryList();

        CharDictionaryBasic _dictionarybasic = null;

        for (int i = 0; i < NewCharList.Count; ++i)
        {
            _dictionarybasic = charDictionaryBasicList.Find(x => x._titleCode == NewCharList[i]._titleCode && x._filterType == tabnumber);
            if (_dictionarybasic != null)
            {
                break;
            }
        }
        if (_dictionarybasic == null)
        {
            gameObject.SetActive(false);
            return;
        }
        
        // Takes the first new-character entry with that title code for the icon and text.
        NewCharDictionaryBasic _newCharDictionaryBasic = NewCharList.Find(x => x._titleCode == _dictionarybasic._titleCode);

        if (_newCharDictionaryBasic != null)
        {
            SetTitleCodeObject(_newCharDictionaryBasic._titleCode, _newCharDictionaryBasic._titleTextCode, _newCharDictionaryBasic._titleImagePath);
        }

        else
        {
            gameObject.SetActive(false);
            return;
        }
        
    }

    /// <summary>
    /// Only the first new-character entry with the selected entry's title code counts; if there is
    /// none, the marker is hidden.
    /// </summary>
    public void SetDicinaryItemNewCharLabel(CharDictionaryBasic
        _dicBasic)                 // 도감 double list 아이템 선택시 titlecode 라벨을 붙임
    {
        List<NewCharDictionaryBasic> NewCharList = CharDictionaryData.GetNewCharDictionaryList();
        NewCharDictionaryBasic _newCharDictionaryBasic = NewCharList.Find(x => x._titleCode == _dicBasic._titleCode);

        if (_newCharDictionaryBasic != null)
        {
            SetTitleCodeObject(_newCharDictionaryBasic._titleCode, _newCharDictionaryBasic._titleTextCode, _newCharDictionaryBasic._titleImagePath);
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }
    }


    /// <summary>
    /// Runs the same search as the tab version without the filter, so any new character that has a
    /// dictionary entry shows the lobby marker.
    /// </summary>
    public void SetLobbyDictinaryButton()           // 로비의 도감 버튼에 Newchar 아이콘을 붙임
    {

        List<CharDictionaryBasic> charDictionaryBasicList = CharDictionaryData.GetCharDictionaryList();
        List<NewCharDictionaryBasic> NewCharList = CharDictionaryData.GetNewCharDictionaryList();
        CharDictionaryBasic _dictionarybasic = null;

        for (int i = 0; i < NewCharList.Count; ++i)
        {
            _dictionarybasic = charDictionaryBasicList.Find(x => x._titleCode == NewCharList[i]._titleCode);
            if (_dictionarybasic != null)
            {
                break;
            }
        }
        if (_dictionarybasic == null)
        {
            gameObject.SetActive(false);
            return;
        }

        NewCharDictionaryBasic _newCharDictionaryBasic = NewCharList.Find(x => x._titleCode == _dictionarybasic._titleCode);

        if (_newCharDictionaryBasic != null)
        {
            SetTitleCodeObject(_newCharDictionaryBasic._titleCode, _newCharDictionaryBasic._titleTextCode, _newCharDictionaryBasic._titleImagePath);
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }

        
    }

    /// <summary>
    /// A title code of 0 hides the marker even when an entry matched; any other code sets the
    /// sprite and the localized label.
    /// </summary>
    void SetTitleCodeObject(int titlecode, int textcode, string imagepath)
    {
        if (titlecode == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            _NewCharicon.SendMessage("ChangeSpriteByPath", imagepath);
            _NewCharlabel.SendMessage("SetText", LocalTextData.GetLocalText(textcode));
        }
        
        
    }
}
