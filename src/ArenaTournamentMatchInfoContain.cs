/*
 * Shows the bracket for one selected group. Awake builds a match item per slot transform, links
 * each pair of items to the item above them and hides them all. SetInfo records the group and
 * round, then either reuses cached group data or requests the entry list. The completion handler
 * fills the seven bracket items or, for the final round, the single final item. Cheer clicks are
 * checked against the stored cheer and sent as a request; on completion the visible items are
 * refreshed and the tournament window is told.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaTournamentMatchInfoContain : MonoBehaviour
{
	public GameObject 	_objectTournamentWindow;
	public GameObject 	_objectMatchDetailInfoWindow;
	public GameObject 	_objectGroupTitle;

	public Transform[] 	_transformItemPosArrayFor8;
	
	public GameObject 	_objectLineFor8;
	public GameObject 	_objectLineForFinal;

	public GameObject 	_objectFinalMatchInfoItem;

	/// <summary>
	/// The player of the cheer request in flight, read by OnCompleteCheer for its message.
	/// </summary>
	private ArenaTournamentPlayerInfo _cheerPlayerInfo;
	private int _groupIndex;
	private ArenaTournamentMatchRoundType _roundType;
	List<GameObject> _matchInfoItemList = new List<GameObject>();

	void OnClickMatchInfo(ArenaTournamentMatchInfo _info)
	{
		_objectMatchDetailInfoWindow.SetActive(true);
		_objectMatchDetailInfoWindow.SendMessage("SetOwnerWindow", gameObject);
		_objectMatchDetailInfoWindow.SendMessage("SetWindowState", ArenaTournamentMatchDetailInfoWindowState.ATMDIWS_LOBBY);
		_objectMatchDetailInfoWindow.SendMessage("SetInfo", _info);
	}

	void OnClickCheer(ArenaTournamentPlayerInfo _playerInfo)
	{
		_cheerPlayerInfo = _playerInfo;
		ArenaTournamentCheerInfo cheerInfo = ArenaTournamentManager.GetCheerInfo(_playerInfo.GroupIndex);

		// Cheering the same owner again in this group only shows a message box and sends no
		// request.
		if((cheerInfo != null) && (cheerInfo.TargetOwnerIndex == _playerInfo.OwnerIndex))
		{
			if(FindObjectManager.instance)
			{
				// 이미 응원한 플레이어 입니다. 바꾸지 못합니다.
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(804), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
			}

			return;
		}

		WebServerModule.instance.Request(new ArenaTournamentCheerRequest(this._objectTournamentWindow, _playerInfo, OnCompleteCheer));
	}

	void OnCompleteCheer()
	{
		if(FindObjectManager.instance)
		{
			// The '@' in the local text is replaced by the cheered player's name.
			FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(803).Replace("@", _cheerPlayerInfo.Name), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
		}

		UpdateData();
		_objectTournamentWindow.SendMessage("OnCompleteCheerRefreshUI");
	}

	void Awake()
	{
		for(int i = 0, loop = _transformItemPosArrayFor8.Length ; i < loop ; ++i)
		{
			GameObject item = Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaTournamentMatchInfoItem", typeof(GameObject))as GameObject, Vector3.zero, Quaternion.identity);
			Transform itemTransform = item.transform;
			itemTransform.parent = this.transform;
			itemTransform.localScale = Vector3.one;
			itemTransform.localPosition = Vector3.zero;
			item.SendMessage("SetEventTrigger", this.gameObject);
			_matchInfoItemList.Add(item);
		}

		bool topPosition = true;

		// Every item but the last is linked to item (i / 2) + 4, so items 0 and 1 feed 4, items 2
		// and 3 feed 5, and items 4 and 5 feed 6. The alternating flag marks the first of each
		// pair as the top entry.
		for(int i = 0, loop = _matchInfoItemList.Count - 1 ; i < loop ; ++i)
		{
			_matchInfoItemList[i].SendMessage("SetUpperObject", _matchInfoItemList[(i / 2) + 4]);
			_matchInfoItemList[i].SendMessage("SetNextTopPosition", topPosition);
			topPosition = !topPosition;
		}

		// These fixed indices need at least seven slot transforms: first-round items start at 0
		// wins, the middle pair at 1 and the top item at 2.
		_matchInfoItemList[0].SendMessage("SetDefaultWinCount", GameUtil.ParseInt(0));
		_matchInfoItemList[1].SendMessage("SetDefaultWinCount", GameUtil.ParseInt(0));
		_matchInfoItemList[2].SendMessage("SetDefaultWinCount", GameUtil.ParseInt(0));
		_matchInfoItemList[3].SendMessage("SetDefaultWinCount", GameUtil.ParseInt(0));
		_matchInfoItemList[4].SendMessage("SetDefaultWinCount", GameUtil.ParseInt(1));
		_matchInfoItemList[5].SendMessage("SetDefaultWinCount", GameUtil.ParseInt(1));
		_matchInfoItemList[6].SendMessage("SetDefaultWinCount", GameUtil.ParseInt(2));

		for(int i = 0, loop = _matchInfoItemList.Count ; i < loop ; ++i)
		{
			_matchInfoItemList[i].SetActive(false);
		}

		_objectFinalMatchInfoItem.SendMessage("SetEventTrigger", this.gameObject);
		_objectFinalMatchInfoItem.SetActive(false);
	}

	void OnDisable()
	{
		// Hiding this view also closes an open detail window.
		if(_objectMatchDetailInfoWindow.activeInHierarchy)
		{
			_objectMatchDetailInfoWindow.SetActive(false);
		}
	}

	void SetInfo(ArenaTournamentSelectGroupData _data)
	{
		_groupIndex = _data._groupIndex;
		_roundType  = _data._matchRoundType;

		_objectGroupTitle.SendMessage("SetText", ArenaTournamentManager.GetGroupTitle(_groupIndex, _roundType));

		ArenaTournamentGroupInfo groupInfo = ArenaTournamentManager.GetGroupInfo(_roundType, _groupIndex);

		// Cached data is reused only when the sync flag is set and the group reports IsSyncStep.
		// Otherwise, including when no group is cached, the entry list is requested again.
		if((groupInfo != null)&& (_data._isSyncCheck) && (groupInfo.IsSyncStep()))
		{
			OnCompleteArenaTournamentEntryInfo();
		}
		else
		{
			RequestMatchInfo();
		}
	}

	void RequestMatchInfo()
	{	
		WebServerModule.instance.Request(new ArenaTournamentEntryInfoListRequest(_roundType, _groupIndex, this._objectTournamentWindow, OnCompleteArenaTournamentEntryInfo));
		
		if(ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep() >= ArenaTournamentStep.ATS_INVALID_8_RESULT)
		{
			// 기부금 조회
			WebServerModule.instance.Request(new ArenaTournamentCheerInfoRequest(null));
		}
	}

	void OnCompleteArenaTournamentEntryInfo()
	{
		ArenaTournamentGroupInfo groupInfo = ArenaTournamentManager.GetGroupInfo(_roundType, _groupIndex);

		// Without group data, the items keep what they showed before.
		if(groupInfo == null)
		{
			return;
		}

		for(int i = 0, loop = _matchInfoItemList.Count ; i < loop ; ++i)
		{
			if(_roundType == ArenaTournamentMatchRoundType.ATMRT_ROUND_FINAL)
			{
				_matchInfoItemList[i].SetActive(false);
			}
			else
			{
				_matchInfoItemList[i].SetActive(true);
			}

			// SetEmpty goes only to active items, so in the final round, where all are hidden,
			// none are cleared.
			if(_matchInfoItemList[i].activeInHierarchy)
			{
				_matchInfoItemList[i].SendMessage("SetEmpty");
			}
		}

		bool isFinalItemSet = (_roundType == ArenaTournamentMatchRoundType.ATMRT_ROUND_FINAL);

		_objectLineFor8.SetActive(!isFinalItemSet);
		_objectLineForFinal.SetActive(isFinalItemSet);
		_objectFinalMatchInfoItem.SetActive(isFinalItemSet);

		int 	index = 0;


		if(_roundType == ArenaTournamentMatchRoundType.ATMRT_ROUND_FINAL)
		{
			_objectFinalMatchInfoItem.SendMessage("SetEmpty");
			_objectFinalMatchInfoItem.SendMessage("SetRequireWinCount", GetRequireWinCount(_roundType));
			// The final uses players 1 and 2, group 1 and empty-state index 0.
			_objectFinalMatchInfoItem.SendMessage("SetData", new ArenaTournamentMatchInfo(groupInfo.GetPlayerInfo(1), groupInfo.GetPlayerInfo(2), (int)_roundType, 1, 0));
			_objectFinalMatchInfoItem.SendMessage("SetRoundTitle");
		}
		else
		{
			for(int i = 0 ; i < 4 ; i++)
			{
				SetTransform(_transformItemPosArrayFor8, _matchInfoItemList[i].transform, index++);
				_matchInfoItemList[i].SendMessage("SetRequireWinCount", GetRequireWinCount(_roundType));
				// Item i pairs players 2i+1 and 2i+2, so items 0 to 3 hold players 1 to 8. In the
				// 16 round the empty-state index is ((group-1)*4+i)*2; for example group 2, item 3
				// gives (4+3)*2 = 14. Other rounds pass -1.
				_matchInfoItemList[i].SendMessage("SetData", new ArenaTournamentMatchInfo(groupInfo.GetPlayerInfo(i * 2 + 1), groupInfo.GetPlayerInfo(i * 2 + 2), (int)_roundType, _groupIndex,
				                                                                          _roundType == ArenaTournamentMatchRoundType.ATMRT_ROUND_16 ? ((_groupIndex-1) * 4 + (i)) * 2 : -1));
				_matchInfoItemList[i].SendMessage("SetRoundTitle");
			}
			
			for(int i = 4 ; i < 6 ; i++)
			{
				// Items 4 to 6 get no match data here, only UpdateData. Slots are assigned in item
				// order, 0 to 6.
				SetTransform(_transformItemPosArrayFor8, _matchInfoItemList[i].transform, index++);
				_matchInfoItemList[i].SendMessage("SetRequireWinCount", GetRequireWinCount(_roundType));
				_matchInfoItemList[i].SendMessage("UpdateData");
				_matchInfoItemList[i].SendMessage("SetRoundTitle");
			}
			
			for(int i = 6 ; i < 7 ; i++)
			{
				SetTransform(_transformItemPosArrayFor8, _matchInfoItemList[i].transform, index++);
				_matchInfoItemList[i].SendMessage("SetRequireWinCount", GetRequireWinCount(_roundType));
				_matchInfoItemList[i].SendMessage("UpdateData");
				_matchInfoItemList[i].SendMessage("SetRoundTitle");
			}
		}
	}

	void SetTransform(Transform[] _transformArray, Transform _transformItem, int _arrayIndex)
	{
		// Reparenting and then resetting scale and position pins the item to the slot's origin.
		_transformItem.parent = _transformArray[_arrayIndex];
		_transformItem.localScale = Vector3.one;
		_transformItem.localPosition = Vector3.zero;
	}

	void UpdateData()
	{
		for(int i = 0, loop = _matchInfoItemList.Count ; i < loop ; ++i)
		{
			if(_matchInfoItemList[i].activeInHierarchy)
			{
				_matchInfoItemList[i].SendMessage("UpdateData");
			}
		}

		if(_objectFinalMatchInfoItem.activeInHierarchy)
		{
			_objectFinalMatchInfoItem.SendMessage("UpdateData");
		}
	}

	int GetRequireWinCount(ArenaTournamentMatchRoundType _roundType)
	{
		// Rounds not listed fall through to 0.
		switch(_roundType)
		{
		case ArenaTournamentMatchRoundType.ATMRT_ROUND_GROUP: return 0;
		case ArenaTournamentMatchRoundType.ATMRT_ROUND_16: return 3;
		case ArenaTournamentMatchRoundType.ATMRT_ROUND_FINAL: return 6;
		}

		return 0;
	}
}
