/*
 * Renames the user by spending an inventory item. SetChangeNickNameItemInvenIndex records the item
 * and shows its resource name as the title, and it closes the window when the item is not found.
 * OnSubmit and OnChange copy the input label's text into _value. OnOK validates that text and
 * sends an ItemUseChangeUserId request. On success, SetNewNickName clears the input, notifies the
 * archives container when it is active, and closes the window.
 */
using UnityEngine;

public class ChangeNickName : MonoBehaviour 
{
    public GameObject _objectArchivesContain = null;

    public UIInput _inputScript = null;
    public UILabel _labelTitle = null;
    private string _value = string.Empty;
    /// <summary>
    /// Inventory index sent with the rename request.
    /// </summary>
    private uint _itemIndex = 0;

    void OnDisable()
    {
        // Clears the input whenever the window is disabled, so reopening starts empty.
        _inputScript.value = string.Empty;
        _inputScript.label.text = string.Empty;

        _value = string.Empty;
    }

    void SetChangeNickNameItemInvenIndex(uint _invenIndex)
    {
        _itemIndex = _invenIndex;

        ItemInvenBasic _itemInvenBasic = ItemInvenManager.GetItemInvenByIndex(_itemIndex);

        if (null != _itemInvenBasic)
        {
            // The title is blanked first and filled only for resource items with known resource
            // data.
            _labelTitle.text = string.Empty;

            if (ItemInvenBasic.ItemCategory.IC_RESOURCE == _itemInvenBasic.GetCategory())
            {
                ResourcesBasic _resourcesBasic = ResourcesData.GetResourcesBasicByCode(_itemInvenBasic.GetCode());

                if (null != _resourcesBasic)
                {
                    _labelTitle.text = _resourcesBasic._nameNoneBB;
                }
            }
        }
        else
        {
            GameUtil.Log("_itemInvenBasic is null " + " : invenIndex = " + _itemIndex.ToString());
            // Without the item, the window closes itself through OnClose.
            gameObject.SendMessage("OnClose");
        }
    }

    public void OnSubmit()
    {
        // Reads the label's text, not UIInput.value.
        _value = _inputScript.label.text;
    }

    public void OnChange()
    {
        _value = _inputScript.label.text;
    }

    public void OnOK()
    {
        // Checks run in order and stop at the first failure, each with its own message: empty,
        // length, ChatInfoData.IsStringBlackSpace, supported language, then GetNickNameCheck.
        if (null == _value || _value == string.Empty)
        {
            if (FindObjectManager.instance != null)
            {
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(65)));
            }
            return;
        }
        // Both limits are inclusive. For example, with a minimum of 2 and a maximum of 10, lengths
        // 2 to 10 pass, while 1 or 11 show text 66.
        if (_value.Length < GameDefaultData._nickNameMinimumCount || _value.Length > GameDefaultData._nickNameMaximumCount)
        {
            if (FindObjectManager.instance != null)
            {
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(66)));
            }
            return;
        }
        if( ChatInfoData.IsStringBlackSpace( _value ) )
        {
            if(FindObjectManager.instance)
            {
                // Shown as a self-closing box for 1.5 seconds.
                FindObjectManager.instance.SetMessageBox( new MessageBoxData( ChatInfoData.Data._localTextBlackSpace , null , MsgBoxType.MSG_TIMECLOSE , 1.5f ) );
            }
        }
        else if( false == ChatInfoData.IsSupportLanguageCheck( _value ) )
        {
            if(FindObjectManager.instance)
            {
                FindObjectManager.instance.SetMessageBox( new MessageBoxData( LocalTextData.GetLocalText(2792) , null , MsgBoxType.MSG_TIMECLOSE , 1.5f ) );
            }
        }
        else
        {
            // Only NC_OK sends the request; a result not listed here shows nothing.
            switch (ChatInfoData.GetNickNameCheck(_value))
            {
                case NickCheck.NC_OK:
                    // SetNewNickName is passed as the request's callback.
                    WebServerModule.instance.Request(new ItemUseChangeUserId(_itemIndex, _value, SetNewNickName));
                    break;
                case NickCheck.NC_KOR_JAMO:
                    if (FindObjectManager.instance != null)
                    {
                        FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(67)));
                    }
                    break;
                case NickCheck.NC_SPECIAL_STRING:
                    if (FindObjectManager.instance != null)
                    {
                        FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(68)));
                    }
                    break;
                case NickCheck.NC_BLOCK_NICK:
                    if (FindObjectManager.instance != null)
                    {
                        FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(37)));
                    }
                    break;
            }
        }
    }

    private void SetNewNickName()
    {
        _inputScript.value = string.Empty;
        _inputScript.label.text = string.Empty;

        _value = string.Empty;

        // The archives container is told only while it is active in the hierarchy.
        if (_objectArchivesContain.activeInHierarchy)
        {
            _objectArchivesContain.SendMessage("OnCompleteResourceUseRequest");
        }

        gameObject.SendMessage("OnClose");
    }
}
