/*
 * Plays back a recorded arena match's draft, then starts the battle. When Awake sees arena history
 * mode, it builds a hidden match effect and steps a state machine through INIT, MATCH_EFFECT,
 * DECK_SETTING and BATTLE_START. ArenaHistoryBattleProcess stores the state and does that state's
 * immediate work. SetDelayProcess waits, then moves on based on the stored state, so the two
 * methods call each other in turn. In deck setting, each PlayDeckSetting run places one round of
 * characters for a single side, alternating red and blue, from sequence-sorted lists. NextPlay
 * starts the next round, and the game manager is told to begin after the last one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArenaHistoryBattleManager : MonoBehaviour
{
	/// <summary>
	/// Cached instance, found by a scene search on first access. While it stays null, every access
	/// searches again and logs the miss.
	/// </summary>
	private static ArenaHistoryBattleManager s_instance;
	public static ArenaHistoryBattleManager instance
	{
		get
		{
			if(s_instance == null)
			{
                s_instance = GameObject.FindObjectOfType(typeof(ArenaHistoryBattleManager)) as ArenaHistoryBattleManager;
				if(s_instance == null)
				{
					GameUtil.Log("ArenaHistoryBattleManager Fail to Get");
				}
			}
			
			return s_instance;
		}
	}

	public GameObject 	_objectGameManager;
	public GameObject 	_objectBattleReadyWindow;
	public GameObject 	_objectWidgetMain;
	public GameObject	_objectArenaBattleHistoryController;

	public Transform	_transformBattleReadyHighPanel;

	private GameObject	_objectArenaHistoryMatchEffect;
	private ArenaHistoryBattleState _arenaHistoryBattleState;

	/// <summary>
	/// Pause in seconds after each character placed during deck setting.
	/// </summary>
	public float			_spawnDelaySec 		= 0.5f;
	/// <summary>
	/// Index of the next entry in the blue list; it advances only when a character is actually
	/// placed.
	/// </summary>
	private int 			_bluePlayCount 		= 0;
	private int 			_redPlayCount 		= 0;
	/// <summary>
	/// Index of the current round in _arenaBattleModeBasicList; its parity picks which side places.
	/// </summary>
	private int 			_deckSettingCount 	= 0;
	/// <summary>
	/// True while a PlayDeckSetting coroutine runs, so NextPlay will not start a second one
	/// alongside it.
	/// </summary>
	private bool			_isPlayDeckSetting 	= false;
	
	private BattlePlayData			_bluePlayData;
	private BattlePlayData			_redPlayData;
	private List<SimpleBattleData>	_blueSimpleDataList;
	private List<SimpleBattleData>	_redSimpleDataList;
	private List<ArenaBattleModeBasic>	_arenaBattleModeBasicList;
	
	void Awake()
	{
		if(BattlePlayManager.IsArenaHistory() == true)
		{
			// Loaded from Resources and parented under the high panel with zero position and unit
			// scale. It stays hidden until the INIT state shows it.
			_objectArenaHistoryMatchEffect = (GameObject)Instantiate(Resources.Load("Prefabs/Effect/ArenaHistoryMatchEffect", typeof(GameObject)), Vector3.zero, Quaternion.identity);
			Transform tr = _objectArenaHistoryMatchEffect.transform;
			tr.parent = _transformBattleReadyHighPanel;
			tr.localPosition = Vector3.zero;
			tr.localScale = Vector3.one;

			_objectArenaHistoryMatchEffect.SetActive(false);

			ArenaHistoryBattleProcess (ArenaHistoryBattleState.AHBS_INIT);
		}
	}
	
	public void ArenaHistoryBattleProcess(ArenaHistoryBattleState _state)
	{
		_arenaHistoryBattleState = _state;
		switch(_arenaHistoryBattleState)
		{
			case ArenaHistoryBattleState.AHBS_INIT:
				_objectArenaHistoryMatchEffect.SetActive(true);
				// The coroutine reads _arenaHistoryBattleState when it wakes, so the state stored
				// above decides its next step.
				StartCoroutine("SetDelayProcess", 0f);
				break;
			
			case ArenaHistoryBattleState.AHBS_MATCH_EFFECT:
				_objectArenaHistoryMatchEffect.SendMessage("PlayAnim");
				_objectArenaHistoryMatchEffect.SendMessage("PlayVoice");
				// Three seconds for the match effect's animation and voice before the battle-ready
				// view appears.
				StartCoroutine("SetDelayProcess", 3f);
				break;
			
			case ArenaHistoryBattleState.AHBS_DECK_SETTING:
				_objectArenaHistoryMatchEffect.SetActive(false);
				_objectWidgetMain.SetActive(true);
				_objectWidgetMain.SendMessage("SetShow", 0f);
				StartCoroutine("SetDelayProcess", 0.2f);
				break;
			
			case ArenaHistoryBattleState.AHBS_BATTLE_START:
				// Final state: no delayed step is scheduled after it.
				_objectGameManager.SendMessage("OnCompleteBattleScript");
				break;
			
			default:
				break;
		}
	}
	
	private IEnumerator SetDelayProcess(float _sec)
	{
		yield return new WaitForSeconds(_sec);
		
		switch(_arenaHistoryBattleState)
		{
			case ArenaHistoryBattleState.AHBS_INIT:
				// After the delay, INIT waits frame by frame until the level change has finished
				// before showing the match effect.
				while(LoadingManager.IsNotChangeLevel() == true)
				{
					yield return null;
				}
				ArenaHistoryBattleProcess(ArenaHistoryBattleState.AHBS_MATCH_EFFECT);
				break;
			case ArenaHistoryBattleState.AHBS_MATCH_EFFECT:
				// The battle-ready view is set before deck setting begins, since deck placement
				// sends to _objectBattleReadyWindow.
				_objectGameManager.SendMessage("SetBattleReadyView");
				ArenaHistoryBattleProcess(ArenaHistoryBattleState.AHBS_DECK_SETTING);
				break;
			case ArenaHistoryBattleState.AHBS_DECK_SETTING:
				// Lists are loaded before the first round, which PlayDeckSetting starts directly.
				SetDeckSettingReady();
				StartCoroutine("PlayDeckSetting");
				break;
			default:
				break;
		}
	}
	
	private void SetDeckSetting(BattlePlayData _battlePlayData, SimpleBattleData _battleData)
	{
		_battlePlayData.SetDuelDeckChar(_battleData);
		if (_battlePlayData.GetTeam() == TeamType.TEAM_BLUE) 
		{
			// Only the team of the play data decides the side; the record's position chooses the
			// slot in the ready window.
			_objectBattleReadyWindow.SendMessage ("OnBlueCharDeckInByPosition", _battleData._position);
		} else
		{
			_objectBattleReadyWindow.SendMessage ("OnRedCharDeckInByPosition", _battleData._position);
		}
		_objectBattleReadyWindow.SendMessage ("UpdateSetEffectList", _battlePlayData.GetTeam());
	}
	
	public bool IsPlayDeckSetting
	{
		get
		{
			return _isPlayDeckSetting;
		}
	}
	
	public void NextPlay()
	{
		if(_isPlayDeckSetting == true)
		{
			return;
		}
		
		StartCoroutine("PlayDeckSetting");
	}
	
	private void SetDeckSettingReady()
	{
		_objectArenaBattleHistoryController.SetActive(true);
		
		ArenaBattleHistoryBasic data = BattlePlayManager.GetArenaBattleHistoryBasic();
		// The controller is shown even when no history data exists; the lists are filled only when
		// it does.
		if(data == null)
		{
			return ;
		}
		
		_bluePlayData = BattlePlayManager.GetPlayData(TeamType.TEAM_BLUE);
		_redPlayData = BattlePlayManager.GetPlayData(TeamType.TEAM_RED);
		_blueSimpleDataList = data.GetBlueBattleDeck();
		_redSimpleDataList = data.GetRedBattleDeck();
		// Ascending _sequence gives recorded pick order, e.g. sequences 3, 1, 2 are placed as 1,
		// 2, 3.
		_blueSimpleDataList.Sort((x,y)=>{ return x._sequence.CompareTo(y._sequence);});
		_redSimpleDataList.Sort((x,y)=>{ return x._sequence.CompareTo(y._sequence);});
		// One entry per round; each entry's _possibleCount is how many characters that round
		// places.
		_arenaBattleModeBasicList = ArenaBattleInfoData.GetArenaBattleModeBasicList()._itemList;
	}
	
	private IEnumerator PlayDeckSetting()
	{
		_isPlayDeckSetting = true;
		_objectArenaBattleHistoryController.SendMessage("StartPlayDeckSetting");
		
		// Even rounds are red and odd rounds blue: rounds 0 and 2 place red, rounds 1 and 3 place
		// blue.
		bool _isRedTurn = (_deckSettingCount % 2) == 0;
		// An iteration whose side has no entries left places nothing and does not wait. With
		// _possibleCount 2 and one red entry left, one character is placed, then 0.5 s passes,
		// then the loop ends.
		for(int i=0, max=_arenaBattleModeBasicList[_deckSettingCount]._possibleCount; i<max; i++)
		{
			if(_isRedTurn == true)
			{
				if(_redPlayCount < _redSimpleDataList.Count)
				{
					SetDeckSetting(_redPlayData, _redSimpleDataList[_redPlayCount++]);
					yield return new WaitForSeconds(_spawnDelaySec);
				}
			}
			else
			{
				if(_bluePlayCount < _blueSimpleDataList.Count)
				{
					SetDeckSetting(_bluePlayData, _blueSimpleDataList[_bluePlayCount++]);
					yield return new WaitForSeconds(_spawnDelaySec);
				}
			}
		}
		
		// Counter and flag are updated before the end-of-round calls, so a NextPlay made after
		// them starts the following round.
		_deckSettingCount++;
		_isPlayDeckSetting = false;
		
		// After the last round the controller is hidden and the battle starts; otherwise the
		// controller is told the round ended and play waits for NextPlay.
		if(_deckSettingCount >= _arenaBattleModeBasicList.Count)
		{
			_objectArenaBattleHistoryController.SetActive(false);
			ArenaHistoryBattleProcess(ArenaHistoryBattleState.AHBS_BATTLE_START);
		}
		else
		{
			_objectArenaBattleHistoryController.SendMessage("EndPlayDeckSetting");
		}
	}
}
