/*
 * Shows a popup announcing a chapter, fills its labels and icon from a NewChapterMessageBoxData,
 * and tints the text and effect by the box type. SetMessageBox is reached through SendMessage. It
 * resets the hide guard, asks FindObjectManager to close other message boxes, and stops running
 * processes before sending "ActiveProcess" to the object's other components. Closing goes from
 * OnClose or OnGlobal into HidePopup, which sends "InActiveProcess" at most once per shown
 * message. Enabling and disabling register and unregister the window with BackButtonManager.
 */
using UnityEngine;

public class NewChapterMessageBox : MonoBehaviour
{
    public GameObject _background;
    public UILabel _labelChapterNum;
    public UILabel _labelChapterName;
    public UILabel _labelMent;

    public UISprite _spriteUiEffect;
    public Color[] _colorEffect;

    public Color[] _colorLabelTop;
    public Color[] _colorLabelBot;

    public GameObject _objectIcon;
    public string[] _iconPath;

    private NewChapterMessageBoxData _messageData;

    /// <summary>
    /// Guards HidePopup so that repeated close requests start only one hide. It is cleared on
    /// disable and whenever a new message is set.
    /// </summary>
    private bool _isHideProcess = false;

    private float _fadeEffectSec = 0.2f;

    private void OnDestroy()
    {
        StopAllCoroutines();
        BackButtonManager.CloseWindow(this.gameObject);
    }

    private void OnEnable()
    {
        BackButtonManager.OpenWindow(this.gameObject);
    }

    private void OnDisable()
    {
        _isHideProcess = false;
        StopAllCoroutines();
        BackButtonManager.CloseWindow(this.gameObject);
    }

    private void HidePopup()
    {
        if (_isHideProcess == true)
            return;

        _isHideProcess = true;

        // Stopping by name only affects a coroutine that was started with the string overload of
        // StartCoroutine.
        StopCoroutine("TimeClose");
        _background.SetActive(false);
        // The hide process is requested only while the object is active in the hierarchy.
        // Otherwise only the background is turned off.
        if (this.gameObject.activeInHierarchy == true)
        {
            this.gameObject.SendMessage("InActiveProcess");
        }
    }

    void SetMessageBox(NewChapterMessageBoxData _data)
    {
        _isHideProcess = false;

        if (FindObjectManager.instance)
        {
            FindObjectManager.instance.OnCloseOtherMessageBox();
        }

        StopAllCoroutines();
        this.gameObject.SendMessage("StopAllProcess");
        // Sends 0 to "SetColor" before the fade-in starts, so a reused box does not begin from the
        // value its last fade left behind.
        this.gameObject.SendMessage("SetColor", 0.0f);

        _messageData = _data;
        _background.SetActive(true);

        _labelChapterName.text = _messageData.GetChapterName();
        _labelChapterNum.text = _messageData.GetChapterNum();
        _labelMent.text = _data._message;
        // The box type's integer value indexes _colorLabelTop, _colorLabelBot and _colorEffect
        // directly. For example, type value 2 reads element 2 of each array, so every array needs
        // an entry for each type used, or an IndexOutOfRangeException is thrown.
        _labelMent.gradientTop = _colorLabelTop[(int)_messageData._boxTypeValue];
        _labelMent.gradientBottom = _colorLabelBot[(int)_messageData._boxTypeValue];

        _spriteUiEffect.color = _colorEffect[(int)_messageData._boxTypeValue];
        this.gameObject.SendMessage("ActiveProcess", _fadeEffectSec);

        // Campaign data wins over spinoff data. Its season type indexes _iconPath, the spinoff
        // data supplies its own character path, and with neither the icon is hidden.
        if(_messageData._basic != null)
        {
            _objectIcon.SetActive(true);
            _objectIcon.SendMessage("ChangeSpriteByPath", _iconPath[_messageData._basic._seasonType]);
        }
        else if (_messageData._spinoffBasic != null)
        {
            _objectIcon.SetActive(true);
            _objectIcon.SendMessage("ChangeSpriteByPath", _messageData._spinoffBasic._chapterClearCharPath);
        }
        else
        {
            _objectIcon.SetActive(false);
        }
    }

    public void OnClose()
    {
        HidePopup();
    }

    public void OnGlobal()
    {
        HidePopup();
    }
}
