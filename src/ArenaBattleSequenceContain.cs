/*
 * Shows each team's character placement order in an arena battle as two rows of numbered slots.
 * Awake creates _battleMemberCount slots per team; odd steps STEP1, STEP3 and STEP5 belong to red,
 * even steps to blue, and each step opens that step's _possibleCount further slots from the mode
 * table. SetSequenceList numbers the slots filled in the current step and, when the update is not
 * async, commits them by advancing that team's fixed index and last sequence. SetStartSequence
 * rebuilds those counters and the committed slots from ArenaObserverManager's fixed character
 * counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaBattleSequenceContain : MonoBehaviour 
{
	public float _gapWidth 			= 0f;
	public Vector3 _blueStartPos 	= Vector3.zero;
	public Vector3 _redStartPos 	= Vector3.zero;

	private List<GameObject> _blueSequenceItemList = new List<GameObject>();
	private List<GameObject> _redSequenceItemList = new List<GameObject>();

	/// <summary>
	/// First slot of each row not yet committed; slots below it are final and are not redrawn by
	/// SetSequenceList.
	/// </summary>
	private int _blueFixedIndex;
	private int _redFixedIndex;

	/// <summary>
	/// Count of numbers already given to committed placements; the next placed character shows this
	/// plus 1.
	/// </summary>
	private int _blueLastSequence;
	private int _redLastSequence;

	private ArenaBattleModeBasicList _arenaBattleModeBasicList = null;

	private void Awake()
	{
		if(BattlePlayManager.IsArena())
		{
			_arenaBattleModeBasicList = ArenaBattleInfoData.GetArenaBattleModeBasicList();
			if(_arenaBattleModeBasicList == null)
			{
				return;
			}

			int sequenceCount = _arenaBattleModeBasicList._battleMemberCount;
			GameObject sequenceItem = null;

			for(int i = 0 ; i < sequenceCount ; ++ i)
			{
				sequenceItem = Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaBattleSequenceItem", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
				Transform sequenceItemTransform = sequenceItem.transform;
				sequenceItemTransform.parent = this.transform;
				// Blue grows right and red grows left from their start points, e.g. with _gapWidth
				// 50 blue x is start, start+50, start+100 and red x is start, start-50, start-100.
				sequenceItemTransform.localPosition = new Vector3(_blueStartPos.x + (_gapWidth * i), _blueStartPos.y, _blueStartPos.z);
				sequenceItemTransform.localScale = Vector3.one;
				_blueSequenceItemList.Add(sequenceItem);

				sequenceItem = Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaBattleSequenceItem", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
				Transform redSequenceItemTransform = sequenceItem.transform;
				redSequenceItemTransform.parent = this.transform;
				redSequenceItemTransform.localPosition = new Vector3(_redStartPos.x + (-_gapWidth * i), _redStartPos.y, _redStartPos.z);
				redSequenceItemTransform.localScale = Vector3.one;
				_redSequenceItemList.Add(sequenceItem);
			}
		}
	}

	private void StartTurn()
	{
		if(ArenaBattleManager.instance == null)
		{
			return;
		}
		
		ArenaBattleUIUpdateInfo updateInfo = ArenaBattleManager.instance.GetUIUpdateInfo();
		if(updateInfo == null)
		{
			return;
		}

		if(updateInfo._arenaRoomState < ArenaRoomState.ARS_STEP1 ||
		   updateInfo._arenaRoomState > ArenaRoomState.ARS_STEP6)
		{
			return;
		}

		// StartTurn always draws in async mode, so the new step's slots get focus and nothing is
		// committed yet.
		SetSequenceList(updateInfo, true);
	}

	private void UpdateBattleSequence()
	{
		if(ArenaBattleManager.instance == null)
		{
			return;
		}

		ArenaBattleUIUpdateInfo updateInfo = ArenaBattleManager.instance.GetUIUpdateInfo();
		if(updateInfo == null)
		{
			return;
		}
		
		if(updateInfo._arenaRoomState < ArenaRoomState.ARS_STEP1 ||
		   updateInfo._arenaRoomState > ArenaRoomState.ARS_STEP6)
		{
			return;
		}

		SetSequenceList(updateInfo, updateInfo._isAsync);
	}

	private void SetSequenceList(ArenaBattleUIUpdateInfo _updateInfo, bool _isAsync)
	{
		int listCount = 0;
		int lastSequence = 0;
		int sequenceIndex = 0;

		switch(_updateInfo._arenaRoomState)
		{
		case ArenaRoomState.ARS_STEP1:
		case ArenaRoomState.ARS_STEP3:
		case ArenaRoomState.ARS_STEP5:
			lastSequence = _redLastSequence;
			// Slots below sequenceIndex are filled this step and get new numbers; listCount is the
			// cumulative slot count through the current step.
			sequenceIndex = _redFixedIndex + _updateInfo._newDeckCharCount;
			listCount = GetPossibleCountByState(_updateInfo._arenaRoomState, TeamType.TEAM_RED);

			// Example: red at STEP1 with fixed index 0, last sequence 0, 2 slots open and 1 new
			// character: slot 0 gets 1 and slot 1 counts as unfilled; a non-async commit then sets
			// fixed index 2 and last sequence 1.
			for(int i = _redFixedIndex ; i < listCount ; ++i)
			{
				_redSequenceItemList[i].SendMessage("SetFocus", _isAsync);

				if(i < sequenceIndex)
				{
					_redSequenceItemList[i].SendMessage("SetData", lastSequence + 1);
					++lastSequence;
				}
				else
				{
					// Unfilled slots get GameUtil.ParseInt(0) on a commit, and -1 while async,
					// which ArenaBattleSequenceItem shows as the plain background with no number.
					_redSequenceItemList[i].SendMessage("SetData", _isAsync == false ? GameUtil.ParseInt(0) : -1);
				}
			}
			
			// Async updates leave the counters untouched, so the next update redraws the same
			// range from the same starting number.
			if(_isAsync == false)
			{
				_redFixedIndex = listCount;
				_redLastSequence += _updateInfo._newDeckCharCount;
			}
			break;
		case ArenaRoomState.ARS_STEP2:
		case ArenaRoomState.ARS_STEP4:
		case ArenaRoomState.ARS_STEP6:
			lastSequence = _blueLastSequence;
			sequenceIndex = _blueFixedIndex + _updateInfo._newDeckCharCount;
			listCount = GetPossibleCountByState(_updateInfo._arenaRoomState, TeamType.TEAM_BLUE);
			
			for(int i = _blueFixedIndex ; i < listCount ; ++i)
			{
				_blueSequenceItemList[i].SendMessage("SetFocus", _isAsync);

				if(i < sequenceIndex)
				{
					_blueSequenceItemList[i].SendMessage("SetData", lastSequence + 1);
					++lastSequence;
				}
				else
				{
					_blueSequenceItemList[i].SendMessage("SetData", _isAsync == false ? GameUtil.ParseInt(0) : -1);
				}
			}
			
			// Same commit rule as the red branch, applied to the blue counters.
			if(_isAsync == false)
			{
				_blueFixedIndex = listCount;
				_blueLastSequence += _updateInfo._newDeckCharCount;
			}
			break;
		}
	}

	private void SetStartSequence()
	{
		if(ArenaBattleManager.instance == null)
		{
			return;
		}
		
		// Valid only from STEP2 on, because state - 1 below must itself be a step.
		ArenaRoomState state = ArenaBattleManager.instance.GetState();
		if(state < ArenaRoomState.ARS_STEP2 || state > ArenaRoomState.ARS_STEP6)
		{
			return;
		}

		_redLastSequence = ArenaObserverManager.RedUserInfo.FixedCharCount;
		_blueLastSequence = ArenaObserverManager.BlueUserInfo.FixedCharCount;

		// Counting through the previous state leaves the current step's slots to SetSequenceList;
		// at STEP2, for example, red commits the STEP1 slots and blue commits none.
		_redFixedIndex = GetPossibleCountByState(state - 1, TeamType.TEAM_RED);
		_blueFixedIndex = GetPossibleCountByState(state - 1, TeamType.TEAM_BLUE);

		// Drawing up to the larger value also numbers placements beyond the committed slots;
		// committed slots without a placement get -1.
		for(int i = 0, count = Mathf.Max(_redFixedIndex, _redLastSequence) ; i < count ; ++i)
		{
			_redSequenceItemList[i].SendMessage("SetFocus", false);

			if(i < _redLastSequence)
			{
				_redSequenceItemList[i].SendMessage("SetData", i + 1);
			}
			else
			{
				_redSequenceItemList[i].SendMessage("SetData", -1);
			}
		}

		for(int i = 0, count = Mathf.Max(_blueFixedIndex, _blueLastSequence) ; i < count ; ++i)
		{
			_blueSequenceItemList[i].SendMessage("SetFocus", false);

			if(i < _blueLastSequence)
			{
				_blueSequenceItemList[i].SendMessage("SetData", i + 1);
			}
			else
			{
				_blueSequenceItemList[i].SendMessage("SetData", -1);
			}
		}
	}

	/// <summary>
	/// Sums _possibleCount over the team's steps up to the given state, stepping by 2 from STEP1
	/// for red or STEP2 for blue, which treats the step values as consecutive integers. Example:
	/// counts 1, 2, 2, 2, 2, 1 for STEP1 to STEP6 give red at STEP3 1 + 2 = 3 and blue at STEP4 2 +
	/// 2 = 4.
	/// </summary>
	private int GetPossibleCountByState(ArenaRoomState _arenaRoomState, TeamType _teamType)
	{
		int sum = 0;
		int i 	= (_teamType == TeamType.TEAM_RED ? (int)ArenaRoomState.ARS_STEP1 : (int)ArenaRoomState.ARS_STEP2);

		for(int count = (int)_arenaRoomState; i <= count ; i += 2)
		{
			sum += _arenaBattleModeBasicList._itemList[i - (int)ArenaRoomState.ARS_STEP1]._possibleCount;
		}

		return sum;
	}
}
