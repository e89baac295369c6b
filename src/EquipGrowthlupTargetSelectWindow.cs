/*
 * Runs an equipment target selection window by sending messages to a separate item list and a sort
 * button. Opening resets the order to descending and registers the window with BackButtonManager,
 * and hiding it unregisters the window. Confirm asks the list to update its targets and then hides
 * the window, while cancel only hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipGrowthlupTargetSelectWindow : MonoBehaviour {
	public GameObject _objectSelectItemList		= null;
	public GameObject _objectSortButton			= null;
	public GameObject _objectSortButtonImage	= null;
	public string _strUpArrow					= "inventoryicon_2";
	public string _strDownArrow					= "inventoryicon_9";

	//デフォルトは滅順
	private bool _isSortDesecending = true;

	// Use this for initialization
	void Awake () {
		//awakeのタイミングだとget_objectしてくれるみたいなのでここに
		_objectSortButton.SendMessage("Sort");
	}

	/// <summary>
	/// The order resets on every enable, so a reopened window always starts descending with the up
	/// arrow.
	/// </summary>
	void OnEnable() {
		_isSortDesecending = true;
		_objectSortButtonImage.SendMessage("ChangeSpriteByName", _strUpArrow);
		BackButtonManager.OpenWindow(gameObject);
	}

	void OnDisable() {
		BackButtonManager.CloseWindow(gameObject);
	}

	public void OnClickCancel() {
		OnClose();
	}

	public void OnClickConfirm() {
		_objectSelectItemList.SendMessage("UpdateTargetList");
		OnClose();
	}

	public void OnClickGradeSort() {
		// 押したら 昇順・降順トグル
		_isSortDesecending = !_isSortDesecending;
		// ボタンの画像切り替えて
		_objectSortButtonImage.SendMessage("ChangeSpriteByName", _isSortDesecending == false ? _strDownArrow : _strUpArrow);
		//ソートタイプ指示とリフレッシュ
		_objectSelectItemList.SendMessage("SetSortType",new EquipSortInfoData(9,_isSortDesecending));
		// The list refreshes only after it has the new sort type.
		_objectSelectItemList.SendMessage("UpdateGridItem");
	}

	void SetSelectList(List<uint> _targetEquipList) {
		// The sort type goes before Initialize so the list starts in the current order.
		_objectSelectItemList.SendMessage("SetSortType",new EquipSortInfoData(9,_isSortDesecending));
		_objectSelectItemList.SendMessage("Initialize", _targetEquipList);
	}

	void SetStuffList(List<EquipGrowRequestData> _growDataList) {
		_objectSelectItemList.SendMessage("SetStuffList", _growDataList);
	}

	void OnClose() {
		// Deactivating the window triggers OnDisable, which unregisters it.
		gameObject.SetActive(false);
	}
}
