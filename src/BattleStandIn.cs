using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain stand-in for the battle itself, which is not in the first commit (turns, damage, the
/// enemies' moves): when the battle scene loads (for a stage, at the battle ready screen's start)
/// it sets up both teams' characters from BattlePlayManager's play data (each with its bone, clips
/// and buff icon), and a typed
/// `Battle Win` or `Battle Lose` ends the battle with the user's team as winner or loser. From
/// there it hands the program's own code what a real battle's end hands it: the winning team, the
/// stars and the result data (from the campaign stage's clear reply), through the messages that
/// GameResultStepManager takes, and starts the result steps.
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
		SetUpTeam(_ownerCharList, _ownerTeam);
		SetUpTeam(_enemyCharList, _enemyTeam);
		StartCoroutine(StartAwakenBuff());

		BattlePlayManager.SetOwnerBattleCharList(_ownerCharList);
		BattlePlayManager.SetWinTeam(ResultType.RESULT_NONE);
		BattlePlayManager.SetBattlePlayStateType(BattlePlayStateType.BPST_BATTLE);
	}

	/// <summary>
	/// A campaign or spin-off stage, played from the stage's start.
	/// </summary>
	bool IsStageBattle()
	{
		return BattlePlayManager.IsCampaignBattleModeAllSeason() || BattlePlayManager.IsCampaignSpinoffBattleMode();
	}

	/// <summary>
	/// The owner's side: in a campaign or spin-off stage the deck chosen on the battle ready screen,
	/// in a watched match the blue side's deck, otherwise the arena's usable characters.
	/// </summary>
	List<BattleCharData> GetOwnerCharList()
	{
		List<BattleCharData> _list = new List<BattleCharData>();
		if (IsStageBattle())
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
		if (IsStageBattle())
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
		Transform _parent = _team == TeamType.TEAM_BLUE ? _transformBlueTeam : _transformRedTeam;
		for (int i = 0; i < _list.Count; ++i)
		{
			GameObject _object = (GameObject)Instantiate(Resources.Load(_charPrefabPath, typeof(GameObject)), Vector3.zero, Quaternion.identity);
			_object.name = _parent.name + "Char" + (i + 1);
			_object.transform.parent = _parent;
			_object.transform.localPosition = new Vector3(0f, -100f * i, 0f);
			Transform _name = _object.transform.Find("Name");
			if (_name != null)
			{
				_name.GetComponent<UILabel>().text = _list[i].GetChar()._name;
			}
			_object.SendMessage("SetTeam", _team, SendMessageOptions.DontRequireReceiver);
			_object.SendMessage("SetBattleCharData", _list[i]);
		}
	}

	/// <summary>
	/// At the first turn, once the characters have started, each one's awakened buff goes on unless
	/// the battle's mode bans that buff.
	/// </summary>
	IEnumerator StartAwakenBuff()
	{
		yield return null;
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
	/// Ends the battle once: the losing team's characters fall, the winner and the stars (three for
	/// a win, none for a loss, as the stand-in's battle loses no one) go to the result steps, which
	/// start; a won campaign or spin-off stage then sends its clear request, whose reply fills the
	/// result data.
	/// </summary>
	void EndBattle(bool _isOwnerWin)
	{
		if (_isBattleEnd == true || (BattleReadyExtendWindow.IsReadyMode() && !_isReadyStart))
		{
			return;
		}
		_isBattleEnd = true;

		TeamType _ownerTeam = BattlePlayManager.GetOwnerTeam();
		TeamType _winTeam = _isOwnerWin == (_ownerTeam == TeamType.TEAM_BLUE) ? TeamType.TEAM_BLUE : TeamType.TEAM_RED;
		BattlePlayManager.SetWinTeam(_winTeam == TeamType.TEAM_BLUE ? ResultType.RESULT_BLUE_WIN : ResultType.RESULT_RED_WIN);
		BattlePlayManager.SetBattlePlayStateType(BattlePlayStateType.BPST_BATTLE_END);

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

	void OnCompleteClear()
	{
		_objectGameResult.SendMessage("BattleResultReward", BattlePlayManager.ResultData);
	}

	private bool _isReadyStart = false;

	/// <summary>
	/// The battle ready screen's start: the battle sets up with the deck chosen there.
	/// </summary>
	void OnBattleReadyStart()
	{
		_isReadyStart = true;
		Start();
	}
}
