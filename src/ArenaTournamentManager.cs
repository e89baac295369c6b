/*
 * Keeps client-side arena tournament state: per-player records, one cheer pick per group, and a
 * static manager holding bracket groups, cheer tallies, a refresh cool time and the entry-week
 * countdown. Each countdown stores seconds together with the DateTime.Now tick count at which they
 * were set, and getters subtract the elapsed seconds. GetOpenState combines the two entry-week
 * countdowns with the step of ArenaTournamentInfo, and IsCheerPossible builds on it plus the cheer
 * table size. A round's group list exists only after GetGroupInfo has been asked for that round,
 * so AddGroupInfo stores nothing before that lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 아레나 토너먼트 플레이어 정보.
public class ArenaTournamentPlayerInfo
{
	private int _groupIndex = 0;
	private uint _ownerIndex = 0;
	private int _rank = 0;
	
	private int _receiveCheerCount = 0;
	private int _winCount = 0;
	private int _prevWinCount = 0; // 지금 승리 수에서 대진활성처럼 한단계 전 승리수.
	private string _playerName = null;
	private int _loseCount = 0;
	
	private GamePlayerInfoCardBasic _gamePlayerInfoCardBasic = null;
	private string _prevUsableCharDeck = string.Empty;
	/// <summary>
	/// Filled only by ParseUsableCharDeck; GetPrevUsableCharList hands out this same list object,
	/// so a later parse clears and refills what callers already hold.
	/// </summary>
	private List<SimpleBattleData> _prevUsableCharList = new List<SimpleBattleData>();

	// 라운드별 토너먼트 결과.
	string _battleResult = string.Empty;
	/// <summary>
	/// Holds one parsed value per win count from _battleResult, or nothing when the number of
	/// '*'-separated tokens differs from ArenaTournamentData.GetMaxWinCount().
	/// </summary>
	List<int> _battleResultList = new List<int>();
	
	public ArenaTournamentPlayerInfo(uint _ownerIndex, string _playerName, int _rank, int _groupIndex, int _receiveCheerCount, 
		int _winCount, int _prevWinCount, int _loseCount, string _battleResult)
	{
		this._ownerIndex = _ownerIndex;
		
		this._playerName = _playerName;
		this._rank = _rank;
		this._groupIndex = _groupIndex;
		
		this._receiveCheerCount = _receiveCheerCount;
		this._winCount = _winCount;
		this._prevWinCount = _prevWinCount;
		this._loseCount = _loseCount;
		
		this._battleResult = _battleResult;
		
		// The info card is looked up once from the owner index; UpdateInfo refreshes neither it
		// nor rank, group index or previous win count.
		_gamePlayerInfoCardBasic = GamePlayerInfoManager.GetPlayerInfoCardByIndex(_ownerIndex);
		
		// Must follow the assignment of _battleResult, since it splits that string.
		SetBattleResultList();
	}
	
	public int GroupIndex	{		get { return _groupIndex; }	}
	public uint OwnerIndex { get { return _ownerIndex; } }
	public int Rank { get { return _rank; } }
	public int ReceiveCheerCount { get { return _receiveCheerCount; } }
	public int WinCount { get { return _winCount; } }
	public int PrevWinCount { get { return _prevWinCount;} } 
	public string Name { get { return _playerName; } }
	public int LoseCount { get { return _loseCount; } }
	public GamePlayerInfoCardBasic PlayerInfoCardBasic { get { return _gamePlayerInfoCardBasic; } }
	public string PrevUsableCharDeck { get { return _prevUsableCharDeck; } set { _prevUsableCharDeck = value; } }
	public List<SimpleBattleData> GetPrevUsableCharList( ) { return _prevUsableCharList; }

	/// <summary>
	/// Returns the value stored at position _winCount. Any index outside the list gives 0, and so
	/// does every index when SetBattleResultList left the list empty; e.g. with five entries,
	/// indexes 0 to 4 are read while 5 or -1 give 0.
	/// </summary>
	public int GetBattleResult(int _winCount)
	{
		if (_winCount < 0 || _winCount > _battleResultList.Count - 1)
		{
			return 0; // 진출 못한 사람. 
		}
		
		return _battleResultList[_winCount];
	}
	
	/// <summary>
	/// Overwrites the server-sent counters, name and result string, then rebuilds the result list;
	/// cheer counts added locally by AddReceiveCheerCount are replaced by the given value.
	/// </summary>
	public void UpdateInfo(int _receiveCheerCount, int _winCount, string _playerName, int _loseCount, string _battleResult)
	{
		this._receiveCheerCount = _receiveCheerCount;
		this._winCount = _winCount;
		this._playerName = _playerName;
		this._loseCount = _loseCount;
		this._battleResult = _battleResult;
		
		SetBattleResultList();
	}
	
	// 직전 이용가능한 캐릭터 리스트 강제 파싱 함수.
	public void ParseUsableCharDeck(string _parseTxt)
	{
		// Cleared first so that null or empty input leaves an empty list rather than the previous
		// entries.
		_prevUsableCharList.Clear();
		
		if (string.IsNullOrEmpty(_parseTxt))
		{
			return;
		}

		// Tokens are '*'-separated with empties dropped, and each entry consumes nine consecutive
		// tokens in the order noted beside the constructor arguments, while element, active skill,
		// lock, GUID and trans get fixed values; e.g. 18 tokens give two entries.
		string[] splitCharList = _parseTxt.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);

		int index = 0;
		while (index < splitCharList.Length)
		{
			_prevUsableCharList.Add(new SimpleBattleData(Convert.ToInt32(splitCharList[index++]),		// charIndex
														 Convert.ToInt16(splitCharList[index++]),		// level
														 Convert.ToInt32(splitCharList[index++]),		// battlePower
														 Convert.ToInt32(splitCharList[index++]),		// health
														 Convert.ToInt32(splitCharList[index++]),		// class
														 0,												// _element
														 0,												// _activeSkill
														 Convert.ToInt32(splitCharList[index++]),		// special_1
														 Convert.ToInt32(splitCharList[index++]),		// special_2
														 Convert.ToInt32(splitCharList[index++]),		// special_3
														 Convert.ToInt32(splitCharList[index++]),		// ID_skin
														 false,											// status_lock
														 0,												// GUID
														 0												// SelectedTrans
			));
		}
	}

	/// <summary>
	/// Adds locally between server updates; a negative count lowers the total.
	/// </summary>
	public void AddReceiveCheerCount(int _count)
	{
		_receiveCheerCount += _count;
	}
	
	private void SetBattleResultList()
	{
		// Cleared before validation so a rejected string leaves no earlier results behind.
		_battleResultList.Clear();
		
		string[] battleResultList = _battleResult.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
		// Only a string with exactly the maximum win count of tokens is accepted; e.g. if that
		// maximum is 5, "1*0*1" gives three tokens and the list stays empty.
		if (battleResultList.Length != ArenaTournamentData.GetMaxWinCount())
		{
			return;
		}

		for (int i = 0, length = battleResultList.Length; i < length; ++i)
		{
			_battleResultList.Add(Convert.ToInt32(battleResultList[i]));
		}
	}
}

// 아레나 토너먼트 응원정보.
public class ArenaTournamentCheerInfo
{
	/// <summary>
	/// The manager's cheer table is keyed by this group index; the other three fields are changed
	/// in place by SetCheerInfo.
	/// </summary>
	private int _groupIndex = 0;
	private int _advanceStatus = 0;
	private uint _targetOwnerIndex = 0;
	private string _playerName = string.Empty;

	public ArenaTournamentCheerInfo(int _groupIndex, uint _targetOwnerIndex, string _playerName, int _advanceStatus)
	{
		this._groupIndex = _groupIndex;
		this._targetOwnerIndex = _targetOwnerIndex;
		this._playerName = _playerName;
		this._advanceStatus = _advanceStatus;
	}
	
	public int GroupIndex		{		get { return _groupIndex; }		}
	public int AdvanceStatus	{		get { return _advanceStatus; }		set{ _advanceStatus = value;}		}
	public uint TargetOwnerIndex { 		get { return _targetOwnerIndex; } 	set{ _targetOwnerIndex = value;}	  }
	public string PlayerName 	{		get { return _playerName; }			set{ _playerName = value;}			}
}

public static class ArenaTournamentManager
{
	/**
	* @brief
	* ReGameInit(void)
	* @par 목적
	*		ReGameInit
	* @remarks
	* ReGameInit
	* @return void
	* - void :
	*/
	public static void ReGameInit()
	{
		// Clearing _groupInfoTable removes the round keys too, so AddGroupInfo stores nothing
		// again until GetGroupInfo recreates a round's list.
		_arenaTournamentInfo = null;
		_isExistTournamentReward = false;

		_isUpperRoundAdvance = false;

		_isPossibleAlarmMessage = false;

		// Zero ticks with zero cool time make MatchInfoRefreshCoolTime read 0 at once.
		_matchInfoRefreshTicks = 0L;
		_matchInfoRefreshCoolTime = 0;
	
		// With both values zero GetOpenState reports the free week until SetEntryWeekRemainSeconds
		// is called with other values.
		_entryWeekRemainSecondsTicks = 0L;
		_entryWeekStartRemainSeconds = 0;
		_entryWeekEndRemainSeconds = 0;

		_groupInfoTable.Clear();
		_currentCheerCompleteUserCount = 0;
		_prevCheerCompleteUserCount = 0;
		_prevCheerRightCount = 0;
		_prevCheerRightUserCount = 0;
		_currentSeasonChampionOwnerIndex = 0;
		
		_cheerInfoTable.Clear();
	}

	private static ArenaTournamentInfo _arenaTournamentInfo = null;
	public static ArenaTournamentInfo ArenaTournamentInfo
	{
		get { return _arenaTournamentInfo; }
		set { _arenaTournamentInfo = value; }
	}

	private static bool _isExistTournamentReward = false; 
	public static bool IsExistTournamentReward
	{
		get { return _isExistTournamentReward; }
		set { _isExistTournamentReward = value; }
	}
	
	// 매칭현황 출력 쿨타임.
	private static long _matchInfoRefreshTicks = 0;
	private static int _matchInfoRefreshCoolTime = 0;
	public static int MatchInfoRefreshCoolTime
	{
		// Whole elapsed seconds since the setter ran are subtracted using integer division, and
		// the result is floored at 0; e.g. set to 30 and read 12.7 seconds later gives 30 - 12 =
		// 18, and any read after 30 seconds gives 0.
		get { return ((int)Math.Max(0, (_matchInfoRefreshCoolTime - (DateTime.Now.Ticks - _matchInfoRefreshTicks) / TimeSpan.TicksPerSecond))); }
		set
		{
			// Each assignment restarts the countdown from now, so assigning the same value again
			// resets it.
			_matchInfoRefreshTicks = DateTime.Now.Ticks;
			_matchInfoRefreshCoolTime = value;
		}
	}

	private static bool _isPossibleAlarmMessage = false;
	public static bool IsPossibleAlarmMessage
	{
		get { return _isPossibleAlarmMessage; }
		set { _isPossibleAlarmMessage = value; }
	}

	private static bool _isUpperRoundAdvance = false; // 상위라운드 진출 여부.
	public static bool IsUpperRoundAdvance
	{
		get
		{
			// Outside the steps from ATS_16SYNC_INIT up to but excluding ATS_32SYNC_COMPLETE the
			// stored flag is ignored; the step is read from ArenaTournamentInfo, so that must be
			// assigned before this getter is used.
			if (ArenaTournamentInfo.GetCurrentStep() >= ArenaTournamentStep.ATS_32SYNC_COMPLETE || ArenaTournamentInfo.GetCurrentStep() < ArenaTournamentStep.ATS_16SYNC_INIT)
			{
				return false;
			}

			return _isUpperRoundAdvance;
		}

		set { _isUpperRoundAdvance = value; }
	}
	
	// 마지막 진입주 남은시간 계산 분리.
	static long _entryWeekRemainSecondsTicks = 0L;
	static int _entryWeekStartRemainSeconds = 0;
	static int _entryWeekEndRemainSeconds = 0;
	public static int EntryWeekStartRemainSeconds
	{
		// Not clamped: the value goes negative once the start moment has passed, and GetOpenState
		// relies on its sign. Elapsed time is divided as float and truncated toward zero; e.g. set
		// to 100 and read 130.4 seconds later gives 100 - 130 = -30.
		get { return (_entryWeekStartRemainSeconds - (int)((DateTime.Now.Ticks - _entryWeekRemainSecondsTicks) / (float)TimeSpan.TicksPerSecond)); }
	}

	public static int EntryWeekEndRemainSeconds
	{
		// Shares the start value's reference tick; a negative result is the number of seconds
		// since the entry week ended, which IsCheerPossible uses for non-participants.
		get { return (_entryWeekEndRemainSeconds - (int)((DateTime.Now.Ticks - _entryWeekRemainSecondsTicks) / (float)TimeSpan.TicksPerSecond)); }
	}
	
	public static void SetEntryWeekRemainSeconds(int _startRemainSeconds, int _endRemainSeconds)
	{
		_entryWeekStartRemainSeconds = _startRemainSeconds;
		_entryWeekEndRemainSeconds = _endRemainSeconds;

		// One tick serves both countdowns, so each call restarts them together.
		_entryWeekRemainSecondsTicks = DateTime.Now.Ticks;
	}

	/// <summary>
	/// Checks run in order and the first match wins; e.g. start -50 with end 200 gives
	/// ATOS_ENTRY_WEEK, while start -50, end -10 and a step at or after ATS_SEASON_ENTRY_CLOSED
	/// gives ATOS_FREE_WEEK.
	/// </summary>
	public static ArenaTournamentOpenState GetOpenState()
	{
		// 0, 0은 첫 서버연결 시 서버에서 시그널 보내주지 않았을 경우.
		if (_entryWeekStartRemainSeconds == 0 && _entryWeekEndRemainSeconds == 0)
		{
			return ArenaTournamentOpenState.ATOS_FREE_WEEK;
		}

		// 대회 시작까지 남은시간.
		int startRemainSecond = EntryWeekStartRemainSeconds;
		if (startRemainSecond > 0)
		{
			return ArenaTournamentOpenState.ATOS_FREE_WEEK;
		}

		// 대회 진행 되는 주중.
		if (EntryWeekEndRemainSeconds > 0)
		{
			return ArenaTournamentOpenState.ATOS_ENTRY_WEEK;
		}

		// 대회 진행중. A non-participant has no tournament info: the tournament is open for them,
		// and IsCheerPossible counts their time itself.
		if (ArenaTournamentInfo == null)
		{
			return ArenaTournamentOpenState.ATOS_OPEN_WEEK;
		}
		ArenaTournamentStep currentStep = ArenaTournamentInfo.GetCurrentStep(); 
		if (currentStep >= ArenaTournamentStep.ATS_INIT_FRESH && currentStep < ArenaTournamentStep.ATS_SEASON_ENTRY_CLOSED) // 챔피언 발표 전까지
		{
			return ArenaTournamentOpenState.ATOS_OPEN_WEEK;
		}

		return ArenaTournamentOpenState.ATOS_FREE_WEEK;
	}

	// 대진활성 끝난 동안은 그룹 리스트 저장용으로 외부에서 접근.
	public static void AddGroupInfo(ArenaTournamentMatchRoundType _roundType, ArenaTournamentGroupInfo _groupInfo)
	{
		// A round type without a list is ignored; duplicate group indexes are not rejected, and
		// GetGroupInfo then returns the one added first.
		if (_groupInfoTable.ContainsKey(_roundType))
		{
			_groupInfoTable[_roundType].Add(_groupInfo);
		}
	}

	/// <summary>
	/// Linear search for the first matching group index. A miss on an unknown round type creates an
	/// empty list for it as a side effect and still returns null.
	/// </summary>
	public static ArenaTournamentGroupInfo GetGroupInfo(ArenaTournamentMatchRoundType _roundType, int _groupIndex)
	{
		if (_groupInfoTable.ContainsKey(_roundType))
		{
			List<ArenaTournamentGroupInfo> groupInfoList = _groupInfoTable[_roundType];
			for (int i = 0, count = groupInfoList.Count; i < count; ++i)
			{
				if (groupInfoList[i].GroupIndex == _groupIndex)
				{
					return groupInfoList[i];
				}
			}
		}
		else
		{
			_groupInfoTable.Add(_roundType, new List<ArenaTournamentGroupInfo>());
		}
		return null;
	}
	
	// 대진활성 테이블.
	private static Dictionary<ArenaTournamentMatchRoundType, List<ArenaTournamentGroupInfo>> _groupInfoTable = new Dictionary<ArenaTournamentMatchRoundType, List<ArenaTournamentGroupInfo>>();

	// 응원 완료 필드 및 프로퍼티.
	private static int _currentCheerCompleteUserCount = 0;
	public static int CurrentCheerCompleteUserCount
	{
		get{ return _currentCheerCompleteUserCount;	}
		set{_currentCheerCompleteUserCount = value;	}
	}

	private static int _prevCheerCompleteUserCount = 0;
	public static int PrevCheerCompleteUserCount
	{
		get{ return _prevCheerCompleteUserCount; }
		set{ _prevCheerCompleteUserCount = value; }
	}

	private static int _prevCheerRightCount = 0;
	public static int PrevCheerRightCount
	{
		get{ return _prevCheerRightCount; }
		set{ _prevCheerRightCount = value; }
	}

	private static int _prevCheerRightUserCount = 0;
	public static int PrevCheerRightUserCount
	{
		get{ return _prevCheerRightUserCount; }
		set{ _prevCheerRightUserCount = value; }
	}

	private static uint _currentSeasonChampionOwnerIndex = 0;
	public static uint CurrentSeasonChampionOwnerIndex      
	{
		get{ return _currentSeasonChampionOwnerIndex; }    
 		set{ _currentSeasonChampionOwnerIndex = value; }     
	}     

	// 응원테이블.
	private static Dictionary<int, ArenaTournamentCheerInfo> _cheerInfoTable = new Dictionary<int, ArenaTournamentCheerInfo>();
	public static Dictionary<int, ArenaTournamentCheerInfo> CheerInfoTable
	{
		get { return _cheerInfoTable; }
	}

	/// <summary>
	/// One cheer per group index: an existing entry is updated in place, so a reference obtained
	/// earlier from GetCheerInfo sees the new values and the table size stays the same.
	/// </summary>
	public static void SetCheerInfo(int _groupIndex, uint _ownerIndex, string _playerName, int _advanceStatus)
	{
		if (_cheerInfoTable.ContainsKey(_groupIndex))
		{
			_cheerInfoTable[_groupIndex].PlayerName = _playerName;
			_cheerInfoTable[_groupIndex].AdvanceStatus = _advanceStatus;
			_cheerInfoTable[_groupIndex].TargetOwnerIndex = _ownerIndex;
		}
		else
		{
			_cheerInfoTable.Add(_groupIndex, new ArenaTournamentCheerInfo(_groupIndex, _ownerIndex, _playerName, _advanceStatus));
		}
	}
	
	public static ArenaTournamentCheerInfo GetCheerInfo(int _groupIndex)
	{
		if (_cheerInfoTable.ContainsKey(_groupIndex))
		{
			return _cheerInfoTable[_groupIndex];
		}
		
		return null;
	}
	
	// 응원한 유저 오너인덱스로 체크할때.
	public static ArenaTournamentCheerInfo GetCheerInfoByOwnerIndex(uint _ownerIndex)
	{
		// Returns the first entry whose target matches, in the dictionary's enumeration order, or
		// null when none does.
		foreach(KeyValuePair<int, ArenaTournamentCheerInfo> pair in _cheerInfoTable){
			if(pair.Value.TargetOwnerIndex == _ownerIndex)
				return pair.Value;
		}
		return null;
	}

	// 응원가능 여부.
	public static bool IsCheerPossible(bool _isTimeCheck = false)
	{
		// Every state other than the open week ends the check here, so the later branches see only
		// the open week.
		ArenaTournamentOpenState openState = GetOpenState();
		if (openState != ArenaTournamentOpenState.ATOS_OPEN_WEEK)
		{
			return false;
		}
		
		if (_arenaTournamentInfo != null)
		{
			// A participant may cheer only while the step is before ATS_16SYNC_COMPLETE.
			if (_arenaTournamentInfo.GetCurrentStep() >= ArenaTournamentStep.ATS_16SYNC_COMPLETE)
			{
				return false;
			}
		}
		else
		{
			// 참가하지 않은 사람.
			if (EntryWeekEndRemainSeconds < 0)
			{
				// Non-participants have no step, so the window is rebuilt from the step table:
				// that step's minutes in seconds, counted from the end of the entry week. E.g. 90
				// minutes gives 5400 seconds, so 6000 seconds after the end cheering is closed
				// while 5000 seconds after it is still open.
				ArenaTournamentStepBasic stepBasic = ArenaTournamentData.GetArenaTournamentStepBasicByStep((int)ArenaTournamentStep.ATS_16SYNC_COMPLETE);
				int expireSecond = stepBasic._minute * 60;
				int elapsedSecond =  Mathf.Abs(EntryWeekEndRemainSeconds);
				if (elapsedSecond >= expireSecond)
				{
					return false;
				}
			}
		}

		// A time-only check stops here, ignoring how many groups already hold a cheer.
		if (_isTimeCheck)
		{
			return true;
		}
		
		// 개수체크.
		int cheerGroupCount = ArenaTournamentData.GetMaxCheerGroupCount();
		// Open while fewer groups hold a cheer than the configured maximum; e.g. a maximum of 3
		// with 3 table entries gives false.
		if (cheerGroupCount > _cheerInfoTable.Count)
		{
			return true;
		}
		
		return false;
	}

	// 응원 중인지.
	public static int GetCurrentCheerCount()
	{
		return _cheerInfoTable.Count;
	}

	// 대진표(내 결과) 승리횟수 스텝별 접근.
	public static int GetWinCountByStep(ArenaTournamentStep _step)
	{
		// step을 동적으로 늘림 -> 내가 보는 기준 : step / 2가 순회하기 위한 winCount가 된다.
		return ((int)_step - 1) / 2;
	}

	public static bool IsTournamentPlayer()
	{
		if (_arenaTournamentInfo == null)
		{
			return false;
		}

		return _arenaTournamentInfo.IsTournamentPlayer();
	}
	
	// 현재 스텝에 해당하는 경기전인지 체크.
	public static bool IsPossibleMatchReady()
	{
		if (!IsTournamentPlayer())
		{
			return false;
		}

		// 현재 승수 체크.
		if (_arenaTournamentInfo.WinCount < 0 || _arenaTournamentInfo.WinCount >= ArenaTournamentData.GetMaxWinCount())
		{
			return false;
		}
		
		// 현재 스텝 체크.
		int currentStep = (int)_arenaTournamentInfo.GetCurrentStep();
		// The step a match waits on is 2 * winCount + 2, which GetWinCountByStep maps back; e.g.
		// one win needs step 4, and (4 - 1) / 2 = 1. Any other step, earlier or later, gives
		// false, as does a win count outside 0 to the maximum minus 1.
		int targetStep = 1 + (_arenaTournamentInfo.WinCount * 2) + 1;
		if (currentStep != targetStep)
		{
			return false;
		}

		return true;
	}
	
	// 대전그룹 이름.
	public static string GetGroupTitle(int _groupIndex, ArenaTournamentMatchRoundType _matchRoundType)
	{
		// Titles come from localized text: for the group round "@" is replaced by the group
		// number, for the round of 16 by one of two other texts for group 1 or 2, and the final
		// uses a text of its own.
		switch(_matchRoundType)
		{
		case ArenaTournamentMatchRoundType.ATMRT_ROUND_GROUP:
			{
				return LocalTextData.GetLocalText(1887).Replace("@", _groupIndex.ToString());
			}
		case ArenaTournamentMatchRoundType.ATMRT_ROUND_16:
			{
				if (_groupIndex == 1)
				{
					return LocalTextData.GetLocalText(1887).Replace("@", LocalTextData.GetLocalText(734));
				}
				else if (_groupIndex == 2)
				{
					return LocalTextData.GetLocalText(1887).Replace("@", LocalTextData.GetLocalText(735));
				}
			}
			// Reached when a round-of-16 group index is neither 1 nor 2; it and any unlisted round
			// type give an empty string.
			break;
		case ArenaTournamentMatchRoundType.ATMRT_ROUND_FINAL:
			return LocalTextData.GetLocalText(476);
		}

		return string.Empty;
	}
}
