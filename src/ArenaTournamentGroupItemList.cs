/*
 * Builds and drives the horizontally wrapping list of tournament groups. Nine pooled cells are
 * made once, and UIWrapContent calls OnInitializeItem to fill each one for its real index. Items 0
 * to 15 map to the first round, 16 and 17 to the second and 18 to the third, with
 * GetMatchRoundType and GetConvertGroupIndex doing the conversion. Selecting a cell records it,
 * sends OnSelectGroup to the tournament window and redraws every cell. Initialize picks the
 * default selection from the player's tournament state and scrolls to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArenaTournamentGroupItemList : MonoBehaviour
{
	const int 	ROUND2_WIN_COUNT = 3;

	const int 	ROUND1_MATCH_GROUP_COUNT = 16;
	const int 	ROUND2_MATCH_GROUP_COUNT = 2;
	const int 	ROUND3_MATCH_GROUP_COUNT = 1;

	public GameObject _objectPanel;
	public GameObject _objectTournamentWindow;

	private UIPanel _uiPanel;
	private UIWrapContent _uiWrapContent;
	List<GameObject> _itemList = new List<GameObject>();

	/// <summary>
	/// Fewer cells than items, so cells are recycled as the list scrolls.
	/// </summary>
	private int _maxScreenCount = 9;
	private int _currentMaxItemCount;
	
	/// <summary>
	/// -1 means nothing is selected yet.
	/// </summary>
	private int _selectUniqueIndex = -1;
	
	void Awake()
	{
		_currentMaxItemCount = ROUND1_MATCH_GROUP_COUNT;

		// item create
		_uiWrapContent = gameObject.GetComponent<UIWrapContent>();
		// Registered before Initialize, whose UpdateAllItem calls rely on it.
		_uiWrapContent.onInitializeItem = OnInitializeItem;
		
		// wrap item
		Transform parentTransform = this.gameObject.transform;
		
		for(int i = 0, loop = _maxScreenCount ; i < loop ; ++i)
		{
			GameObject item = Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaTournamentGroupGridItem", typeof(GameObject))as GameObject, Vector3.zero, Quaternion.identity);
			item.gameObject.transform.parent = parentTransform;
			item.gameObject.transform.localScale = Vector3.one;
			item.gameObject.transform.localPosition = Vector3.zero;
			_itemList.Add(item);
		}

		// initialize
		Initialize();
	}

	void OnSelectEvent(int _uniqueIndex)
	{
		if(_selectUniqueIndex == _uniqueIndex)
		{
			return;
		}

		// The last argument is false on the first selection after Initialize, since the stored
		// index is still -1 then.
		_objectTournamentWindow.SendMessage("OnSelectGroup", new ArenaTournamentSelectGroupData(GetConvertGroupIndex(_uniqueIndex), (ArenaTournamentMatchRoundType)GetMatchRoundType(_uniqueIndex), !(_selectUniqueIndex == -1)));
		_selectUniqueIndex = _uniqueIndex;
		_uiWrapContent.UpdateAllItem();
	}

	void OnSelectEventSort(int _uniqueIndex)
	{
		OnSelectEvent(_uniqueIndex);
		StartPosition(_uniqueIndex);
	}

	void RefreshItemList()
	{
		_uiWrapContent.UpdateAllItem();
	}

	void Initialize()
	{
		_selectUniqueIndex = -1;

		_currentMaxItemCount = GetCurrentGroupItemCount();
		
		if(_uiWrapContent != null)
		{
			_uiWrapContent.minIndex = 0;
			_uiWrapContent.maxIndex = _currentMaxItemCount - 1;
			
			_objectPanel.SendMessage("Init");
			
			OnSelectEvent(GetDefaultItemIndex());
			StartPosition(_selectUniqueIndex);
		}
	}

	int GetCurrentGroupItemCount()
	{
		return 19;
	}

	void StartPosition(int _position)
	{
		gameObject.SendMessage("ResetChildPositions");
		
		if (_objectPanel)
		{
			if (_uiPanel == null)
				_uiPanel = GameUtil.GetSafeComponent<UIPanel>(_objectPanel);
			
			float panelWidth = _uiPanel.GetViewSize().x;
			
			float totalWidth = this.GetCurrentGroupItemCount() * _uiWrapContent.itemSize;
			float max = totalWidth - panelWidth;
			float pos = _position * _uiWrapContent.itemSize;
			// With an itemSize of 100 and a panel width of 800, total width is 1900 and max is
			// 1100. Item 18 gives pos 1800, which is clamped to 1100 and equals max, so 9*100-800
			// = 100 is subtracted and cells start at 1000. Item 2 gives 200, which is below max,
			// so cells start at 200.
			float movePanelDist = Mathf.Min(max, pos);
			
			_objectPanel.SendMessage("Init");
			_objectPanel.SendMessage("SetMovePanel", movePanelDist);
			
			if (movePanelDist == max)
			{
				movePanelDist -= _maxScreenCount * _uiWrapContent.itemSize - panelWidth;
			}
			movePanelDist = Mathf.Abs(movePanelDist);

			StartCoroutine("RepositionChildItme", movePanelDist);
		}
	}

	IEnumerator RepositionChildItme(float _pos)
	{
		// Cell placement waits one frame after the panel messages sent in StartPosition.
		yield return null;

		for(int i = 0, loop = _itemList.Count ; i < loop ; ++i)
		{
			Transform child = _itemList[i].transform;
			child.localPosition = new Vector3( _pos + (i * _uiWrapContent.itemSize), 0f, 0f );
		}

		this._uiWrapContent.UpdateAllItem();
	}

	void OnInitializeItem(GameObject _objectGrid, int _wrapIndex, int _realIndex)
	{
		if(!gameObject.activeInHierarchy)
		{
			return;
		}

		// Abs folds negative real indices onto item indices.
		int uniqueIndex = Mathf.Abs(_realIndex);
	
		if(uniqueIndex >= _currentMaxItemCount)
		{
			// Cells past the item count are hidden rather than filled.
			_objectGrid.SetActive(false);
		}
		else
		{
			_objectGrid.SetActive(true);
			_objectGrid.SendMessage("SetUniqueIndex", uniqueIndex);
			_objectGrid.SendMessage("SetEventTrigger", this.gameObject);
			// Sent before SetGroupIndex, which reads the round type.
			_objectGrid.SendMessage("SetMatchRoundType", GetMatchRoundType(uniqueIndex));
			_objectGrid.SendMessage("SetGroupIndex", GetConvertGroupIndex(uniqueIndex));
			_objectGrid.SendMessage("SetBackground", (uniqueIndex == _selectUniqueIndex));
		}
	}

	int GetDefaultItemIndex()
	{
		ArenaTournamentStep tournamentStep = ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();

		if(tournamentStep < ArenaTournamentStep.ATS_INVALID_8)
		{
			if(ArenaTournamentManager.ArenaTournamentInfo.IsTournamentPlayer())
			{
				// For example, a player with GroupIndex 2 and 3 or more wins gets item 16+2-1 =
				// 17; with fewer wins the player gets item 1.
				if(ArenaTournamentManager.ArenaTournamentInfo.WinCount >= ROUND2_WIN_COUNT)
				{
					//승급
					return ROUND1_MATCH_GROUP_COUNT + ArenaTournamentManager.ArenaTournamentInfo.GroupIndex - 1;
				}
				else
				{
					return ArenaTournamentManager.ArenaTournamentInfo.GroupIndex - 1;
				}
			}
			else
			{
				return 0;
			}
		}
		else if(tournamentStep < ArenaTournamentStep.ATS_INVALID_8_RESULT)
		{
			if(ArenaTournamentManager.ArenaTournamentInfo.WinCount >= ROUND2_WIN_COUNT)
			{
				//승급
				return ROUND1_MATCH_GROUP_COUNT + ArenaTournamentManager.ArenaTournamentInfo.GroupIndex - 1;
			}
			else
			{
				// Without enough wins in this step, the default is item 16.
				return ROUND1_MATCH_GROUP_COUNT;
			}
		}
		else if(tournamentStep >= ArenaTournamentStep.ATS_INVALID_8_RESULT)
		{
			return 18;
		}

		return 0;
	}

	/// <summary>
	/// Items 0 to 15 give groups 1 to 16, items 16 and 17 give 1 and 2, and item 18 gives 1; item
	/// -1 gives 0, since -1 / 16 is 0.
	/// </summary>
	int GetConvertGroupIndex(int _itemIndex)
	{
		if(_itemIndex / ROUND1_MATCH_GROUP_COUNT <= 0)
		{
			return _itemIndex + 1;
		}

		int convertIndex = (_itemIndex % ROUND1_MATCH_GROUP_COUNT);

		if(convertIndex / 2 <= 0)
		{
			return convertIndex + 1;
		}

		return 1;
	}

	/// <summary>
	/// Gives 0 for items 0 to 15, 1 for 16 and 17, and 2 for 18.
	/// </summary>
	int GetMatchRoundType(int _itemIndex)
	{
		if(_itemIndex / ROUND1_MATCH_GROUP_COUNT <= 0)
		{
			return 0;
		}

		if((_itemIndex % ROUND1_MATCH_GROUP_COUNT) / 2 <= 0)
		{
			return 1;
		}

		return 2;
	}
}
