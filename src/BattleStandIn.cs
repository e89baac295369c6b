using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain stand-in for the battle itself, which is not in the first commit (turns, damage, the
/// enemies' moves): when the battle scene loads (for a stage, at the battle ready screen's start)
/// it sets up both teams' characters from BattlePlayManager's play data (each with its bone, clips
/// and buff icon), and a typed
/// `Battle Win` or `Battle Lose` ends the battle, after one exchange between the teams' first
/// characters, with the user's team as winner or loser. From
/// there it hands the program's own code what a real battle's end hands it: the winning team, the
/// stars and the result data (from the campaign stage's clear reply), through the messages that
/// GameResultStepManager takes, and starts the result steps. An arena battle places its units in
/// ArenaBattleManager's turns first (the opponent's side is the stand-in's), a recorded match as
/// ArenaHistoryBattleManager replays it.
/// </summary>
public class BattleStandIn : MonoBehaviour
{
	public string _charPrefabPath = "Prefabs/Battle/BattleChar";
	public Transform _transformBlueTeam;
	public Transform _transformRedTeam;
	public GameObject _objectGameResult;

	private List<BattleCharData> _ownerCharList = new List<BattleCharData>();
	private List<BattleCharData> _enemyCharList = new List<BattleCharData>();
	private bool _isBattleEnd = false;
	private int _star = 0;
	private bool _isReadyStart = false;
	private List<BattleCharData> _ownerPlacedList = new List<BattleCharData>();
	private List<BattleCharData> _enemyPlacedList = new List<BattleCharData>();
	private bool _isPlacing = false;
	private int _pendingResult = -1;
	public float _placeSeconds = 0.5f;
	public string _woundedAnim = "anim_wounded";
	private List<BuffParent> _buffList = new List<BuffParent>();

	void Start()
	{
		if (BattleReadyExtendWindow.IsReadyMode() && !_isReadyStart)
		{
			return;
		}
		TeamType _ownerTeam = BattlePlayManager.GetOwnerTeam();
		TeamType _enemyTeam = _ownerTeam == TeamType.TEAM_BLUE ? TeamType.TEAM_RED : TeamType.TEAM_BLUE;

		_ownerCharList = GetOwnerCharList();
		foreach (SimpleBattleData _data in GetEnemyDeckList())
		{
			_enemyCharList.Add(new BattleCharData(_data));
		}
		if (StartPlacing() == false)
		{
			SetUpTeam(_ownerCharList, _ownerTeam);
			SetUpTeam(_enemyCharList, _enemyTeam);
			StartCoroutine(StartAwakenBuff());
		}

		BattlePlayManager.SetOwnerBattleCharList(_ownerCharList);
		BattlePlayManager.SetWinTeam(ResultType.RESULT_NONE);
		BattlePlayManager.SetBattlePlayStateType(BattlePlayStateType.BPST_BATTLE);
	}

	/// <summary>
	/// The owner's side: in a campaign or spin-off stage the deck chosen on the battle ready screen,
	/// in a watched match the blue side's deck, otherwise the arena's usable characters.
	/// </summary>
	List<BattleCharData> GetOwnerCharList()
	{
		List<BattleCharData> _list = new List<BattleCharData>();
		if (BattleReadyExtendWindow.IsReadyMode())
		{
			_list.AddRange(BattlePlayManager.GetOwnerPlayData()._charDataList);
		}
		else if (BattlePlayManager.IsArenaTournamentObserverMode())
		{
			foreach (SimpleBattleData _data in BattlePlayManager.GetOwnerDeckList())
			{
				_list.Add(new BattleCharData(_data));
			}
		}
		else
		{
			foreach (uint _index in BattlePlayManager.GetOwnerInvenIndexList())
			{
				CharInvenBasic _inven = CharInvenManager.GetCharInvenByIndex(_index);
				if (_inven != null)
				{
					_list.Add(new BattleCharData(_inven, _list.Count, _list.Count));
				}
			}
		}
		return _list;
	}

	/// <summary>
	/// The opponent: a stage's enemy formation drawn from the deck generator table by the stage's
	/// battle index and level, otherwise the opponent's deck.
	/// </summary>
	List<SimpleBattleData> GetEnemyDeckList()
	{
		if (BattleReadyExtendWindow.IsReadyMode())
		{
			return BattleDeckGeneratorData.GetGeneratorDeckList((int)BattlePlayManager.GetBattleModeType(), BattlePlayManager.GetEnemyBattleLevel(),
				BattlePlayManager.GetEnemyBattleIndex(), BattlePlayManager.GetEnemyBattleIndex());
		}
		return BattlePlayManager.GetEnemyDeckList();
	}

	/// <summary>
	/// Places each character on its team's side and sets up its bone, clips and buff icon.
	/// </summary>
	void SetUpTeam(List<BattleCharData> _list, TeamType _team)
	{
		for (int i = 0; i < _list.Count; ++i)
		{
			SetUpChar(_list[i], _team, i + 1);
		}
	}

	/// <summary>
	/// Places one character as its team's Nth.
	/// </summary>
	void SetUpChar(BattleCharData _data, TeamType _team, int _number)
	{
		Transform _parent = _team == TeamType.TEAM_BLUE ? _transformBlueTeam : _transformRedTeam;
		GameObject _object = (GameObject)Instantiate(Resources.Load(_charPrefabPath, typeof(GameObject)), Vector3.zero, Quaternion.identity);
		_object.name = _parent.name + "Char" + _number;
		_object.transform.parent = _parent;
		_object.transform.localPosition = new Vector3(0f, -100f * (_number - 1), 0f);
		Transform _name = _object.transform.Find("Name");
		if (_name != null)
		{
			_name.GetComponent<UILabel>().text = _data.GetChar()._name;
		}
		_object.SendMessage("SetTeam", _team, SendMessageOptions.DontRequireReceiver);
		_object.SendMessage("SetBattleCharData", _data);
	}

	/// <summary>
	/// At the first turn, once the characters have started, each one's awakened buff goes on unless
	/// the battle's mode bans that buff (none once the battle has ended).
	/// </summary>
	IEnumerator StartAwakenBuff()
	{
		yield return null;
		if (_isBattleEnd == true)
		{
			yield break;
		}
		List<BattleCharData> _list = new List<BattleCharData>(_ownerCharList);
		_list.AddRange(_enemyCharList);
		foreach (BattleCharData _data in _list)
		{
			BuffBasic _buffBasic = BuffInfoData.GetAwakenBuff(_data.GetChar());
			if (_buffBasic != null && BanBuffInfoData.IsBanBuffCodeByCode((int)BattlePlayManager.GetBattleModeType(), _buffBasic._code) == false)
			{
				BuffParent _buffParent = new BuffParent(_buffBasic, _data);
				_data.AddBuff(_buffParent);
				_data.GetCharObject().SendMessage("StartBuff", _buffParent);
				_buffList.Add(_buffParent);
			}
		}
	}

	void Win()
	{
		EndBattle(true);
	}

	void Lose()
	{
		EndBattle(false);
	}

	/// <summary>
	/// Ends the battle once: one exchange plays, the losing team's characters fall, the winner and the stars (three for
	/// a win, none for a loss, as the stand-in's battle loses no one) go to the result steps, which
	/// start; a won campaign or spin-off stage then sends its clear request, whose reply fills the
	/// result data.
	/// </summary>
	void EndBattle(bool _isOwnerWin)
	{
		if (_isBattleEnd == true)
		{
			return;
		}
		if (_isPlacing == true || (BattleReadyExtendWindow.IsReadyMode() && !_isReadyStart))
		{
			_pendingResult = _isOwnerWin ? 1 : 0;
			return;
		}
		_isBattleEnd = true;

		TeamType _ownerTeam = BattlePlayManager.GetOwnerTeam();
		TeamType _winTeam = _isOwnerWin == (_ownerTeam == TeamType.TEAM_BLUE) ? TeamType.TEAM_BLUE : TeamType.TEAM_RED;
		BattlePlayManager.SetWinTeam(_winTeam == TeamType.TEAM_BLUE ? ResultType.RESULT_BLUE_WIN : ResultType.RESULT_RED_WIN);
		BattlePlayManager.SetBattlePlayStateType(BattlePlayStateType.BPST_BATTLE_END);

		PlayExchange(_isOwnerWin ? _ownerCharList : _enemyCharList, _isOwnerWin ? _enemyCharList : _ownerCharList);
		foreach (BattleCharData _data in _isOwnerWin ? _enemyCharList : _ownerCharList)
		{
			_data.SetDie(true);
			_data.GetCharObject().SendMessage("SetBoneDie");
		}

		_star = _isOwnerWin ? 3 : 0;
		BattlePlayManager.ResultData = new ResultData();
		BattlePlayManager.ResultData._isWin = _isOwnerWin;
		_objectGameResult.SendMessage("BattleResultStar", _star);
		_objectGameResult.SendMessage("OnInActiveObject");
		_objectGameResult.SendMessage("SetGameResultStep", GameResultStepManagerState.GRSM_BATTLE_SCRIPT_S);

		if (_isOwnerWin && BattlePlayManager.IsCampaignBattleModeAllSeason())
		{
			WebServerModule.instance.Request(new UserCampaignStageClearRequest(1, _star, OnCompleteClear));
		}
		else if (_isOwnerWin && BattlePlayManager.IsCampaignSpinoffBattleMode())
		{
			WebServerModule.instance.Request(new UserCampaignSpinoffStageClearRequest(1, OnCompleteClear));
		}
		else
		{
			OnCompleteClear();
		}
	}

	/// <summary>
	/// One exchange before the end, through the characters' own messages (no damage or turn
	/// rules): the winners' first character moves, acts and casts, its buffs going on again
	/// directly; the losers' first character dodges once and is wounded; the buffs shown end.
	/// </summary>
	void PlayExchange(List<BattleCharData> _winnerList, List<BattleCharData> _loserList)
	{
		if (_winnerList.Count > 0)
		{
			GameObject _winner = _winnerList[0].GetCharObject();
			_winner.SendMessage("SetBoneMove");
			_winner.SendMessage("SetBoneAction");
			_winner.SendMessage("SetBoneCast");
			foreach (BuffParent _buffParent in _buffList.FindAll(x => x.GetBuffOwner() == _winnerList[0]))
			{
				_winner.SendMessage("StartBuffDirect", _buffParent);
			}
		}
		if (_loserList.Count > 0)
		{
			GameObject _loser = _loserList[0].GetCharObject();
			_loser.SendMessage("SetDodge");
			_loser.SendMessage("SetWounded", _woundedAnim);
		}
		foreach (BuffParent _buffParent in _buffList)
		{
			_buffParent.GetBuffOwner().GetCharObject().SendMessage("EndBuff", _buffParent);
		}
	}

	void OnCompleteClear()
	{
		_objectGameResult.SendMessage("BattleResultReward", BattlePlayManager.ResultData);
	}

	/// <summary>
	/// The battle ready screen's start: the battle sets up with the deck chosen there (a `Battle Win`
	/// or `Battle Lose` typed before, while the spin-off's start request was on its way, ends it then).
	/// </summary>
	void OnBattleReadyStart()
	{
		_isReadyStart = true;
		Start();
		if (_pendingResult >= 0)
		{
			EndBattle(_pendingResult == 1);
		}
	}

	/// <summary>
	/// An arena battle places its units in turns before it starts (ArenaBattleManager), a recorded
	/// match's replay pick by pick (ArenaHistoryBattleManager); the battle waits for the end of the
	/// placing (a `Battle Win` or `Battle Lose` typed meanwhile ends it then). False for a battle
	/// whose teams stand at once.
	/// </summary>
	bool StartPlacing()
	{
		if (BattlePlayManager.IsArenaHistory())
		{
			_isPlacing = true;
			return true;
		}
		if (BattlePlayManager.IsArena() == false || ArenaBattleManager.instance == null)
		{
			return false;
		}
		_isPlacing = true;
		bool _isOwnerBlue = BattlePlayManager.GetOwnerTeam() == TeamType.TEAM_BLUE;
		ArenaBattleManager.instance.StartArenaBattle(_isOwnerBlue ? _ownerCharList.Count : _enemyCharList.Count, _isOwnerBlue ? _enemyCharList.Count : _ownerCharList.Count);
		return true;
	}

	List<BattleCharData> GetPlacedList(TeamType _team)
	{
		return _team == BattlePlayManager.GetOwnerTeam() ? _ownerPlacedList : _enemyPlacedList;
	}

	void PlaceChar(BattleCharData _data, TeamType _team)
	{
		List<BattleCharData> _placedList = GetPlacedList(_team);
		_placedList.Add(_data);
		SetUpChar(_data, _team, _placedList.Count);
	}

	/// <summary>
	/// A typed `Battle Place N`: in the user's turn, the user's Nth character (1 for the first) is
	/// placed, unless it stands already or the step's units are all placed.
	/// </summary>
	void Place(int _number)
	{
		if (ArenaBattleManager.instance == null || ArenaBattleManager.instance.IsOwnerTurn() == false || _number < 1 || _number > _ownerCharList.Count)
		{
			return;
		}
		BattleCharData _data = _ownerCharList[_number - 1];
		if (_ownerPlacedList.Contains(_data) || ArenaBattleManager.instance.OnCharDeckIn(BattlePlayManager.GetOwnerTeam()) == false)
		{
			return;
		}
		PlaceChar(_data, BattlePlayManager.GetOwnerTeam());
	}

	/// <summary>
	/// The opponent's turn (or either side's, watched): its characters not placed yet go in, in
	/// their deck's order, one each _placeSeconds, until the step takes no more; then it ends the
	/// turn.
	/// </summary>
	void OnArenaTeamTurn(TeamType _team)
	{
		StartCoroutine(PlaceTeamTurn(_team));
	}

	IEnumerator PlaceTeamTurn(TeamType _team)
	{
		List<BattleCharData> _list = _team == BattlePlayManager.GetOwnerTeam() ? _ownerCharList : _enemyCharList;
		yield return new WaitForSeconds(_placeSeconds);
		foreach (BattleCharData _data in _list)
		{
			if (GetPlacedList(_team).Contains(_data))
			{
				continue;
			}
			if (ArenaBattleManager.instance.OnCharDeckIn(_team) == false)
			{
				break;
			}
			PlaceChar(_data, _team);
			yield return new WaitForSeconds(_placeSeconds);
		}
		ArenaBattleManager.instance.EndTurn(_team);
	}

	/// <summary>
	/// Both sides have placed: the placed characters fight, and the first turn's buffs go on.
	/// </summary>
	void OnArenaPlaceEnd()
	{
		_isPlacing = false;
		_ownerCharList = _ownerPlacedList;
		_enemyCharList = _enemyPlacedList;
		BattlePlayManager.SetOwnerBattleCharList(_ownerCharList);
		StartCoroutine(StartAwakenBuff());
		if (_pendingResult >= 0)
		{
			EndBattle(_pendingResult == 1);
		}
	}

	/// <summary>
	/// The battle room takes the user's emoticon; the AI opponent does not answer.
	/// </summary>
	void OnArenaEmoticon(ArenaBattleEmoticonData _data)
	{
		GameUtil.Log("Battle: emoticon " + _data._emoticonIndex + " sent by " + _data._teamType);
	}

	/// <summary>
	/// A recorded pick of the replay: the character that the play data holds at that grid position.
	/// </summary>
	void OnBlueCharDeckInByPosition(int _position)
	{
		PlaceChar(BattlePlayManager.GetPlayData(TeamType.TEAM_BLUE)._charDataList.Find(x => x.GetGridIndex() == _position), TeamType.TEAM_BLUE);
	}

	void OnRedCharDeckInByPosition(int _position)
	{
		PlaceChar(BattlePlayManager.GetPlayData(TeamType.TEAM_RED)._charDataList.Find(x => x.GetGridIndex() == _position), TeamType.TEAM_RED);
	}

	/// <summary>
	/// The replay's picks are done: the battle starts.
	/// </summary>
	void OnCompleteBattleScript()
	{
		OnArenaPlaceEnd();
	}
}
