/*
 * One chapter button in the spinoff group list. SetGroupBasic resets the button and shows the
 * chapter name, and OnOffClip shows a marker when the saved clip string names this chapter.
 * OnSelectData switches the label gradient and background sprite between the normal and selected
 * looks. A click sends SelectGroupItem, with this row's chapter data, to the object given by
 * SetEventTrigger.
 */
using UnityEngine;

public class SpinoffStoryTalkBookGroupGridItem : MonoBehaviour 
{
    public GameObject _objectClip;
    public UILabel _labelGroupTitle;
    public UISprite _spriteBack;

    public Color _normalTop;
    public Color _normalBot;
    public Color _selectTop;
    public Color _selectBot;

    GameObject _objectEventTrigger;
    SpinoffStroyTalkBookUIInfo _data;

    string _buttonNormal = "bg_textbar";
    string _buttonSelect = "bg_textbar3";

    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }

    void Init() 
    { 
        _data = null;
        _spriteBack.spriteName = _buttonNormal;
        _labelGroupTitle.text = string.Empty;
    }

    void SetGroupBasic(SpinoffStroyTalkBookUIInfo _info)
    {
        Init();

        if (_info == null)
            return;

        _data = _info;

        _labelGroupTitle.text = _data._chapterName;

        OnOffClip();
    }

    void OnOffClip() 
    {
        string clipNumber = string.Empty;

        // The clip string is loaded from storage only when the in-memory copy is empty.
        if( string.IsNullOrEmpty( UserDataManager.UserData.GetStoryTalkBookSpinoffClip() ) )
            UserDataManager.UserData.LoadStoryTalkBookSpinoffClip();

        clipNumber = UserDataManager.UserData.GetStoryTalkBookSpinoffClip();

        if (string.IsNullOrEmpty(clipNumber))
        {
            _objectClip.SetActive(false);
            return;
        }

        // The clip is saved as chapter*stage*talk, so for "3*5*1" only the chapter with _index 3
        // shows the marker. An unparsable chapter part leaves chapterIndex at 0.
        string[] split = clipNumber.Split('*');

        int chapterIndex = 0;
        int.TryParse(split[0], out chapterIndex);

        if (_data._index == chapterIndex)
            _objectClip.SetActive(true);
        else
            _objectClip.SetActive(false);
        
    }

    void OnSelectData(SpinoffStroyTalkBookUIInfo _stroyTalkBookUIInfo)
    { 
        if( _stroyTalkBookUIInfo == null )
        {
            GameUtil.Log("OnSelectGroupIndex _chapterBasic == null");
            return;
        }

        // Chapters are compared by index, not by reference.
        if (_data._index != _stroyTalkBookUIInfo._index)                // 챕터가 다르면 기본
        {
            _labelGroupTitle.gradientTop = _normalTop;
            _labelGroupTitle.gradientBottom = _normalBot;
            _spriteBack.spriteName = _buttonNormal;
        }
        else
        {
            _labelGroupTitle.gradientTop = _selectTop;
            _labelGroupTitle.gradientBottom = _selectBot;
            _spriteBack.spriteName = _buttonSelect;
        }
    }

    public void OnClickGroup()
    {
        _objectEventTrigger.SendMessage("SelectGroupItem", _data);
    }
}
