/*
 * Runs a window for choosing skill-up target characters by forwarding list setup, confirm and sort
 * toggles to a separate item-list object through Unity SendMessage calls. One flag holds the sort
 * direction, and the arrow sprite is switched to match it. Enabling and disabling the window
 * register and unregister it with BackButtonManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharSkillupTargetSelectWindow : MonoBehaviour
{
    public GameObject _objectSelectItemList;

    public GameObject _objectSortButton;

    public GameObject _objectSortButtonImage;

    public string _strUpArrow = "inventoryicon_2";

    public string _strDownArrow = "inventoryicon_9";

    private bool _isSortDesecending = true;

    private void Awake()
    {
        _objectSortButton.SendMessage("Sort");
    }

    private void OnEnable()
    {
        // The flag and arrow are reset on every enable, so a reopened window starts from true and
        // the up arrow.
        _isSortDesecending = true;
        _objectSortButtonImage.SendMessage("ChangeSpriteByName", _strUpArrow);
        BackButtonManager.OpenWindow(base.gameObject);
    }

    private void OnDisable()
    {
        BackButtonManager.CloseWindow(base.gameObject);
    }

    public void OnClickCancel()
    {
        OnClose();
    }

    public void OnClickConfirm()
    {
        // Confirm passes the selection on through UpdateTargetList before the window closes;
        // cancel only closes.
        _objectSelectItemList.SendMessage("UpdateTargetList");
        OnClose();
    }

    public void OnClickGradeSort()
    {
        _isSortDesecending = !_isSortDesecending;
        _objectSortButtonImage.SendMessage("ChangeSpriteByName", _isSortDesecending ? _strUpArrow : _strDownArrow);
        // The new sort type has to reach the list before UpdateGridItem, so the refresh uses the
        // toggled direction.
        _objectSelectItemList.SendMessage("SetSortType", new SortInfoData(18, _isSortDesecending, false, 5));
        _objectSelectItemList.SendMessage("UpdateGridItem");
    }

    private void SetSelectList(List<uint> _targetCharList)
    {
        // The sort type is set before Initialize so the first fill of the list already uses the
        // current direction.
        _objectSelectItemList.SendMessage("SetSortType", new SortInfoData(18, _isSortDesecending, false, 5));
        _objectSelectItemList.SendMessage("Initialize", _targetCharList);
    }

    private void SetStuffList(List<CharGrowthUpRequestData> _growthUpDataList)
    {
        _objectSelectItemList.SendMessage("SetStuffList", _growthUpDataList);
    }

    private void OnClose()
    {
        // Deactivating the object fires OnDisable, which removes the window from
        // BackButtonManager.
        base.gameObject.SetActive(value: false);
    }
}
