/*
 * Fills a recycling scroll list with one row per PvE arena AI opponent. Awake makes a fixed pool
 * of hidden rows wired to the owner window. Each time the list is enabled, a coroutine rebuilds
 * the data a frame later, sets the wrap index range and scrolls to a starting row. UIWrapContent
 * then calls OnInitializeItem as rows come into view, handing each row the data for its index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArenaAiItemList : MonoBehaviour 
{
	public GameObject _objectPanel;
	public GameObject _ownerWindow;
	
	UIWrapContent _uiWrapContent = null;
	
	int _maxScreenCount = 5;
	int _minGridCount = 6;
	
	List<ArenaAiItemData> _itemBasicList = new List<ArenaAiItemData>();
	
	void Awake()
	{
		_uiWrapContent = gameObject.GetComponent<UIWrapContent>();
		_uiWrapContent.onInitializeItem = OnInitializeItem;
	
		// The pool size is the largest of 5, 6 and the opponent count times 0.51, truncated: 20
		// opponents give 10 rows, while 8 give 4 and so 6 rows.
		int listCount = Mathf.Max(_maxScreenCount, Mathf.Max(_minGridCount, (int)(ArenaBattleInfoData.GetPvEArenaBattleAIBasicCount() * 0.51f)));
	
		Transform transformParent = gameObject.transform;
		
		for(int i = 0; i < listCount; ++i)
		{
			GameObject objectChild = Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaAIListItem", typeof (GameObject))	as GameObject, Vector3.zero, Quaternion.identity);
			Transform transformInstance = objectChild.transform;
		
			transformInstance.parent = transformParent;
			transformInstance.localScale = Vector3.one;
			transformInstance.localPosition = Vector3.zero;
		
			objectChild.SendMessage("SetEventTrigger", _ownerWindow);
			
			objectChild.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		StartCoroutine("SetArenaAIBattleList");
	}
	
	IEnumerator SetArenaAIBattleList()
	{
		// Waits one frame before building the data.
		yield return null;
		
		_itemBasicList.Clear();
		
		List<ArenaBattleAIBasic> _aiBasicList = ArenaBattleInfoData.GetPvEModeArenaBattleAIBasicList();
		
		for( int i = 0; i < _aiBasicList.Count; ++i)
		{
			_itemBasicList.Add( new ArenaAiItemData( _aiBasicList[i] ) );
		}
	
		// Real indices run from -(count-1) to 0, e.g. -11..0 for 12 opponents, which is why
		// OnInitializeItem takes the absolute value.
		_uiWrapContent.minIndex = -(_itemBasicList.Count -1);
		_uiWrapContent.maxIndex = 0;
		
		if(_itemBasicList == null)
		{
			GameUtil.Log("_itemBasicList is null");
			yield break;
		}
		
		int _selectIndex = 0;
		
		// Keeps the last opponent whose open rating is strictly below the player's top rating, or
		// 0 when there is none.
		for( int i = 0; i < _itemBasicList.Count; ++i)
		{
			if(_itemBasicList[i].GetAIBasic()._stageOpenRating < ArenaManager.GetArenaTopRating() )
			{
			    _selectIndex = i;
			}
		}
   		// The start is capped at count minus the screen count so the list stays filled to its end,
   		// e.g. index 10 of 12 becomes 7.
   		StartPosition( Mathf.Min(_selectIndex, _itemBasicList.Count - _maxScreenCount) );
	}
	
	void StartPosition(int _position)
	{
		// Grid Item List To Position
		gameObject.SendMessage("ResetChildPositions");
		if(_objectPanel)
		{
			_objectPanel.SendMessage("Init");
			// The scroll offset is the row position times the item size, e.g. 7 × 100 = 700.
			_objectPanel.SendMessage("SetMovePanel",(float)(_position * _uiWrapContent.itemSize) );
		}
	}

	void OnInitializeItem(GameObject _objectGrid, int _wrapIndex, int _realIndex)
	{
		if(gameObject.activeInHierarchy == false)
		{
			return;
		}
		
		// Rows whose index has no data are left as they are; only rows with data are shown and
		// filled.
		int index = Mathf.Abs(_realIndex);

		if(index >= _itemBasicList.Count)
		{
			return;
		}
		
		_objectGrid.SetActive(true);
		_objectGrid.SendMessage("SetArenaAiItemData", _itemBasicList[index]);
	}
}
