/*
 * Character selection popup that keeps one sort type for the sort buttons and the item list.
 * Enabling resets it to star sort, a sort click updates both, and finishing a selection notifies
 * the stored trigger before closing.
 */
using UnityEngine;

public class ArenaUsableCharSelectWindow : MonoBehaviour
{
	//====================================================================================
	//										Variable
	//====================================================================================
	public GameObject _objectItemList;
	public GameObject[] _objectCharSortButtonList;	

	GameObject _objectEventTrigger;
	CharSortType _charSortType = CharSortType.CIST_STAR;

	public void OnClickClose () 
	{ 
	    this.OnClose(); 
	} 
	
	void OnEnable() {
		BackButtonManager.OpenWindow(gameObject);
		// Each opening starts again from star order, so a sort chosen the last time is not kept.
		_charSortType = CharSortType.CIST_STAR;
		SetSortButtonList();
	}

	void OnDisable() 
	{
		BackButtonManager.CloseWindow(gameObject);
	}

	void OnClose()
    {
		gameObject.SetActive( false );
	}

	void SetEventTrigger(GameObject _objectEventTrigger) {
		this._objectEventTrigger = _objectEventTrigger;
	}

	void SetData()
    {
		_objectItemList.SendMessage("Initialize");	
	}

	//보유 캐릭터 선택이 완료되면 호출
	void OnCompleteCharSave() {
		//구매창에서 호출 한것이라면
		if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy) {
			_objectEventTrigger.SendMessage("UpdateData");
		}
		OnClose();
	}

	void OnClickSortTypeButton(int _sortType) {
		// The button's int is cast straight to CharSortType, and the list gets it back as an int.
		_charSortType = (CharSortType)_sortType;		
		SetSortButtonList();
		_objectItemList.SendMessage("UpdateGridItem", (int)_charSortType);
	}

	void SetSortButtonList() {
		int _listCount = _objectCharSortButtonList.Length;
		for (int i = 0; i < _listCount; i++) {
			_objectCharSortButtonList[i].SendMessage("SetSelectSortButton", (int)_charSortType);
		}
	}
}
