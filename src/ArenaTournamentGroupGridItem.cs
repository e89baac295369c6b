/*
 * Drives one cell of the scrolling group selector. The list pushes the index, event target, round
 * type and group number into it by message. The cell then picks which title object to show and,
 * for group rounds, shows the cheered player's name and the failed icon. It swaps its background
 * sprite for the selected state and reports a click to its event target as OnSelectEvent with its
 * index. SetMatchRoundType has to arrive before SetGroupIndex, because SetGroupIndex branches on
 * the stored round type.
 */
using UnityEngine;

public class ArenaTournamentGroupGridItem : MonoBehaviour
{
	public GameObject 	_objectGroupTitle;
	public GameObject 	_objectUpperRoundGroupTitle;
	public GameObject 	_objectCheerUserName;
	public GameObject 	_objectFailedIcon;
	public BoxCollider 	_boxCollider;
	public GameObject 	_objectBackground;

	/// <summary>
	/// Position of this cell in the list, set by the list's OnInitializeItem and sent back on
	/// click.
	/// </summary>
	private int 		_uniqueIndex;
	private GameObject 	_objectEventTrigger;
	/// <summary>
	/// Group number as produced by the list's GetConvertGroupIndex, used for the title and cheer
	/// lookups.
	/// </summary>
	private int 		_groupIndex;
	private ArenaTournamentMatchRoundType _matchRoundType;

	public Color 		_notCheerBackgroundColor 	= Color.white;
	public Color 		_cheerTextTopColor 			= Color.white;
	public Color 		_cheerTextBottomColor 		= Color.white;
	public Color 		_notCheerTextTopColor 		= Color.gray;
	public Color 		_notCheerTextBottomColor 	= Color.gray;

	public string 		_selectButtonImagePath		= string.Empty;
	public string 		_unSelectButtonImagePath	= string.Empty;

	public void OnClickSelect()
	{
		// Clicks are dropped until SetEventTrigger has run, and while the target is inactive in
		// the hierarchy.
		if((_objectEventTrigger != null) && (_objectEventTrigger.activeInHierarchy))
		{
			_objectEventTrigger.SendMessage("OnSelectEvent", _uniqueIndex);
		}
	}

	void SetUniqueIndex(int _uniqueIndex)
	{
		this._uniqueIndex = _uniqueIndex;
	}

	void SetEventTrigger(GameObject _objectEventTrigger)
	{
		this._objectEventTrigger = _objectEventTrigger;
	}

	void SetMatchRoundType(int _matchRoundType)
	{
		// The int is cast as is, so the sender's numbering must match the enum's values.
		this._matchRoundType = (ArenaTournamentMatchRoundType)_matchRoundType;
	}

	void SetGroupIndex(int _groupIndex)
	{
		this._groupIndex = _groupIndex;

		if(this._matchRoundType == ArenaTournamentMatchRoundType.ATMRT_ROUND_GROUP)
		{
			_objectUpperRoundGroupTitle.SetActive(false);
			_objectGroupTitle.SetActive(true);
			_objectGroupTitle.SendMessage("SetText", ArenaTournamentManager.GetGroupTitle(_groupIndex, _matchRoundType));
			
			ArenaTournamentCheerInfo cheerInfo = ArenaTournamentManager.GetCheerInfo(_groupIndex);
			_objectCheerUserName.SetActive(true);

			if(cheerInfo != null)
			{
				_objectCheerUserName.SendMessage("SetText", cheerInfo.PlayerName);
				_objectCheerUserName.SendMessage("SetTextTopGradation", _cheerTextTopColor);
				_objectCheerUserName.SendMessage("SetTextBottomGradation", _cheerTextBottomColor);
			}
			else
			{
				_objectCheerUserName.SendMessage("SetText", "-");
				_objectCheerUserName.SendMessage("SetTextTopGradation", _notCheerTextTopColor);
				_objectCheerUserName.SendMessage("SetTextBottomGradation", _notCheerTextBottomColor);
			}

			// The failed icon needs cheer info whose AdvanceStatus is 2 or more; with no cheer
			// info it stays hidden.
			_objectFailedIcon.SetActive((cheerInfo == null) ? false : (cheerInfo.AdvanceStatus >= 2));
		}
		else
		{
			_objectGroupTitle.SetActive(false);
			_objectCheerUserName.SetActive(false);
			_objectUpperRoundGroupTitle.SetActive(true);
			_objectUpperRoundGroupTitle.SendMessage("SetText", ArenaTournamentManager.GetGroupTitle(_groupIndex, _matchRoundType));
			_objectFailedIcon.SetActive(false);
		}
	}

	void SetBackground(bool _isSelect)
	{
		// Color is reset to white first because the list reuses cells, so a tint from an earlier
		// unselected, uncheered group would otherwise carry over.
		_objectBackground.SendMessage("SetSpriteColor", Color.white);

		if(_isSelect)
		{
			_objectBackground.SendMessage("ChangeSpriteByName", _selectButtonImagePath);
		}
		else
		{
			_objectBackground.SendMessage("ChangeSpriteByName", _unSelectButtonImagePath);

			// Only an unselected group-round cell with no cheer info gets the not-cheer tint;
			// selected cells stay white.
			if(this._matchRoundType == ArenaTournamentMatchRoundType.ATMRT_ROUND_GROUP)
			{
				ArenaTournamentCheerInfo cheerInfo = ArenaTournamentManager.GetCheerInfo(_groupIndex);

				if(cheerInfo == null)
				{
					_objectBackground.SendMessage("SetSpriteColor", _notCheerBackgroundColor);
				}
			}
		}
	}

	void SetCollider(bool _isSet)
	{
		_boxCollider.enabled = _isSet;
	}

	void SetEmpty()
	{
		// Disabling the collider stops the empty cell from taking clicks.
		SetCollider(false);
		_objectGroupTitle.SendMessage("SetText", LocalTextData.GetLocalText(1636));
		_objectCheerUserName.SendMessage("SetText", LocalTextData.GetLocalText(1904));
		_objectCheerUserName.SendMessage("SetTextTopGradation", _notCheerTextTopColor);
		_objectCheerUserName.SendMessage("SetTextBottomGradation", _notCheerTextBottomColor);
		_objectBackground.SendMessage("ChangeSpriteByName", _unSelectButtonImagePath);
		_objectBackground.SendMessage("SetSpriteColor", _notCheerBackgroundColor);
	}
}
