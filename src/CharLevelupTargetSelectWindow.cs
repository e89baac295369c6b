/*
 * Runs a popup for choosing level-up target characters, passing list work to another object by
 * SendMessage. Each time it opens, it resets the sort to descending with the up-arrow sprite and
 * registers with BackButtonManager. Closing unregisters it. Confirm sends "UpdateTargetList" to
 * the list before hiding. The grade-sort button flips the direction, swaps the arrow and re-sorts
 * the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharLevelupTargetSelectWindow : MonoBehaviour
{
	public GameObject _objectSelectItemList;

	public GameObject _objectSortButton;

	public GameObject _objectSortButtonImage;

	public string _strUpArrow = "inventoryicon_2";

	public string _strDownArrow = "inventoryicon_9";

	private bool _isSortDesecending = true;

	private void Awake()
	{
		// Awake runs once, before the first OnEnable, so "Sort" reaches the sort button only once
		// per object.
		_objectSortButton.SendMessage("Sort");
	}

	private void OnEnable()
	{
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
		_objectSelectItemList.SendMessage("UpdateTargetList");
		OnClose();
	}

	public void OnClickGradeSort()
	{
		_isSortDesecending = !_isSortDesecending;
		// Descending shows the up arrow and ascending the down arrow, the same pairing OnEnable
		// restores.
		_objectSortButtonImage.SendMessage("ChangeSpriteByName", (!_isSortDesecending) ? _strDownArrow : _strUpArrow);
		_objectSelectItemList.SendMessage("SetSortType", new SortInfoData(1, _isSortDesecending, false, 5));
		_objectSelectItemList.SendMessage("UpdateGridItem");
	}

	private void SetSelectList(List<uint> _targetCharList)
	{
		// The list gets the current sort direction before its Initialize message.
		_objectSelectItemList.SendMessage("SetSortType", new SortInfoData(1, _isSortDesecending, false, 5));
		_objectSelectItemList.SendMessage("Initialize", _targetCharList);
	}

	private void SetStuffList(List<CharGrowthUpRequestData> _growthUpDataList)
	{
		_objectSelectItemList.SendMessage("SetStuffList", _growthUpDataList);
	}

	private void OnClose()
	{
		// Deactivating fires OnDisable, which unregisters the window from BackButtonManager.
		base.gameObject.SetActive(false);
	}
}
