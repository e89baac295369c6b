/*
 * Shows one arena battle history record in a popup: both sides' IDs, either tournament ranks or
 * ratings, grids of usable-character icons, and a button that replays the battle. Awake builds the
 * icon grids once, and SetData refills the same objects for each record. SetTabType should come
 * before SetData, because the title text reads _tabType. OnClickShowHistory sends a web request.
 * Its completion callback either shows a refusal message or sets up battle state and then loads
 * the battle view level after a fade. OnEnable and OnDisable register and unregister the window
 * with BackButtonManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaBattleHistoryDetailWindow : MonoBehaviour
{
	public GameObject	_objectTitle;
	public GameObject	_objectBlueID;
	public GameObject	_objectBlueRank;
	public GameObject	_objectBlueRating;
	public GameObject	_objectBlueRatingSort;
	public GameObject	_objectRedID;
	public GameObject	_objectRedRank;
	public GameObject	_objectRedRating;
	public GameObject	_objectRedRatingSort;
	public GameObject	_objectShowButton;
	public GameObject	_objectShowButtonText;
	
	public Transform	_transformBlueUsableChar;
	public Transform	_transformRedUsableChar;
	/// <summary>
	/// The gap and max width lay the icons out in a grid. For example, with gap 65 and width 5,
	/// icon index 7 falls in column 7 % 5 = 2 and row 7 / 5 = 1, so it sits at local position (130,
	/// -65).
	/// </summary>
	public float		_usableCharIconGap = 65.0f;
	public int			_usableCharIconMaxWidth = 5;
	
	int							_tabType;
	/// <summary>
	/// This stays null until SetData receives a non-null record. Later calls with null keep the
	/// previous record.
	/// </summary>
	ArenaBattleHistoryBasic		_arenaBattleHistoryBasic;
	List<GameObject>			_blueUsableCharIconList = new List<GameObject>();
	List<GameObject>			_redUsableCharIconList = new List<GameObject>();
	
	public void OnClickClose()
	{
		gameObject.SetActive(false);
	}
	
	public void OnClickShowHistory()
	{
		// Without a record there is nothing to request, so the click is ignored.
		if(_arenaBattleHistoryBasic == null) return ;
		
		// Tournament records request log type 2 and all others request type 1.
		int battleLogType = _arenaBattleHistoryBasic.IsTournamentMode() ? 2 : 1;
		WebServerModule.instance.Request(new ArenaBattleHistoryDataRequest(this.gameObject, _arenaBattleHistoryBasic, battleLogType , new WebRequestBasic.RequestCompleteDelegate(OnCompleteHistoryDataRequest)));
	}
	
	/// <summary>
	/// Shows a failure message and then reapplies the button state from the current record.
	/// </summary>
	void OnHistoryFailed()
	{
		if(FindObjectManager.instance)
		{
			FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(820) 
			                                                            , null
			                                                            , MsgBoxType.MSG_BASE
			                                                            , 0.0f
			                                                            , MsgCommandType.MCT_NONE
			                                                            , string.Empty
			                                                            , string.Empty
			                                                            , "GUI1*textbar_char1")
													);
		}
		
		// 버튼을 다시 띄운다.
		SetShowButton();
	}
	
	/// <summary>
	/// A replay is refused if the record's deck was deleted or if its balance version differs from
	/// the client's. Only when both checks pass is battle state built.
	/// </summary>
	void OnCompleteHistoryDataRequest()
	{
		// 덱이 지워진 경우
		if(_arenaBattleHistoryBasic.IsDBDeckDelete())
		{
			FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(2380) 
																		, null
																		, MsgBoxType.MSG_BASE
																		, 0.0f
																		, MsgCommandType.MCT_NONE
																		, string.Empty
																		, string.Empty
																		, "GUI1*textbar_char1")
													);
			return;
		}
		
		
		// 이전 버전 배틀리플레이 보기 시도 시 메세지 표시
		if(_arenaBattleHistoryBasic.BattleBalanceVersion != GameDefaultData.Data._battleBalanceVersion)
		{
			if(FindObjectManager.instance)
			{
				FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(2352) 
				                                                            , null
				                                                            , MsgBoxType.MSG_SHADOW_OK
				                                                            , 0.0f
				                                                            , MsgCommandType.MCT_NONE
				                                                            , string.Empty
				                                                            , string.Empty
				                                                            , "GUI1*textbar_char1")
														);
			}
			
			return;
		}
		

		// The random generator is seeded from the record's seed so that the replay draws the same
		// sequence the recorded battle used.
		PlayRandomManager.CreateRandom( _arenaBattleHistoryBasic.RandSeed );
		// BattlePlayManager is initialized first, and the mode, map and play data are then set on
		// it before StartBattle.
		BattlePlayManager.Initialize();
		BattleModeType battleModeType = _arenaBattleHistoryBasic.IsTournamentMode() ? BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT_HISTORY : BattleModeType.BATTLE_MODE_ARENA_HISTORY;
		BattlePlayManager.SetBattleModeType( battleModeType , true );
		BattlePlayManager.SetBackgroundMapIndex( GetArenaBattleMap( battleModeType ) );
		BattlePlayManager.SetPlayDataArenaBattleHistory( _arenaBattleHistoryBasic );
		BattlePlayManager.StartBattle();
		
		// The battle view level is loaded only once the fade-in has finished.
		BlackScene.instance.SetFadeIn
		(
			new BlackScene.FadeCompleteDelegate( LoadBattleViewScene )
		);
	}
	
	void LoadBattleViewScene()
	{
		GameUtil.Log( " LoadBattleViewScene LevelType.LT_BATTLE_VIEW " );
		
		BattleRepeatManager.Initialize();
		// The level is loaded with the UI map path of the background index chosen in
		// OnCompleteHistoryDataRequest.
		LoadingManager.LoadLevelAsync
		( 
			LoadingManager.LevelType.LT_BATTLE_VIEW
			,BackgroundMapData.GetUiMapPath( BattlePlayManager.GetBackgroundMapIndex() )
		);
	}
	
	/// <summary>
	/// Maps each history mode to its own battle map source. Any other mode yields map index 0.
	/// </summary>
	int GetArenaBattleMap( BattleModeType _battleModeType )
	{
		if( _battleModeType == BattleModeType.BATTLE_MODE_ARENA_HISTORY )
			return ArenaBattleInfoData.GetArenaBattleModeMap();
		else if( _battleModeType == BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT_HISTORY )
			return ArenaTournamentData.GetArenaTournamentBattleMap();
		
		return 0;
	}
	
	void Awake()
	{
		// Each side gets one icon per registerable character slot. These icons are created once
		// here and then reused by SetUsableChar.
		int usableCharMaxCount = ArenaBattleInfoData.Info._maxRegisterCharCount;
		for(int i = 0; i < usableCharMaxCount; i++)
		{
			GameObject blueUsableCharIcon = Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaUsableCharIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
			Transform blueUsableCharIconTransform = blueUsableCharIcon.transform;
			
			blueUsableCharIconTransform.parent = _transformBlueUsableChar;
			blueUsableCharIconTransform.localScale = Vector3.one;
			// Uses the same grid formula as the red side, so matching slots on both sides line up.
			blueUsableCharIconTransform.localPosition = new Vector3(_usableCharIconGap * (i % _usableCharIconMaxWidth), -_usableCharIconGap * (i / _usableCharIconMaxWidth), 0.0f);
			
			
			// Icons start empty until SetData fills them.
			blueUsableCharIcon.SendMessage("SetEmpty");
			_blueUsableCharIconList.Add(blueUsableCharIcon);			
			
			GameObject redUsableCharIcon = Instantiate(Resources.Load("Prefabs/ArenaGUI/ArenaUsableCharIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
			Transform redUsableCharIconTransform = redUsableCharIcon.transform;
			
			redUsableCharIconTransform.parent = _transformRedUsableChar;
			redUsableCharIconTransform.localScale = Vector3.one;
			redUsableCharIconTransform.localPosition = new Vector3(_usableCharIconGap * (i % _usableCharIconMaxWidth), -_usableCharIconGap * (i / _usableCharIconMaxWidth), 0.0f);
			
			redUsableCharIcon.SendMessage("SetEmpty");
			_redUsableCharIconList.Add(redUsableCharIcon);
		}
	}
	
	void OnEnable()
	{
		BackButtonManager.OpenWindow(this.gameObject );
	}
	
	void OnDisable()
	{
		BackButtonManager.CloseWindow(this.gameObject );
	}
	
	void OnClose()
	{
		OnClickClose();
	}
	
	void SetTabType(int _tabType)
	{
		this._tabType = _tabType;
	}
	
	/// <summary>
	/// Stores the record and then fills every label. SetUsableChar and SetShowButton run last
	/// because both depend on _arenaBattleHistoryBasic.
	/// </summary>
	void SetData(ArenaBattleHistoryBasic _basic)
	{
		if(_basic == null) return ;
		
		_arenaBattleHistoryBasic = _basic;
		
		_objectTitle.SendMessage("SetText", BattleHistoryData.GetTitleText(_basic, _tabType));

		_objectBlueID.SendMessage("SetText", _basic.BlueID);
		_objectRedID.SendMessage("SetText", _basic.RedID);
		
		// Tournament records show ranks and hide the rating objects. Other records do the reverse,
		// so only one of the two is visible at a time.
		if( _arenaBattleHistoryBasic.IsTournamentMode() )
		{
			_objectBlueRatingSort.SetActive( false );
			_objectRedRatingSort.SetActive( false );
			
			_objectBlueRank.SetActive( true );
			_objectRedRank.SetActive( true );
			
			// The "@" in the localized template is replaced by the rank number.
			_objectBlueRank.SendMessage("SetText", LocalTextData.GetLocalText(3073).Replace( "@" , _basic.BlueRank.ToString() ) );
			_objectRedRank.SendMessage("SetText", LocalTextData.GetLocalText(3073).Replace( "@" , _basic.RedRank.ToString() ) );
		}
		else
		{
			_objectBlueRank.SetActive( false );
			_objectRedRank.SetActive( false );
			
			_objectBlueRatingSort.SetActive( true );
			_objectRedRatingSort.SetActive( true );
			
			_objectBlueRating.SendMessage("SetText", LocalTextData.GetLocalText(1888).Replace( "@" , _basic.BlueRating.ToString() ) );
			_objectRedRating.SendMessage("SetText", LocalTextData.GetLocalText(1888).Replace( "@" , _basic.RedRating.ToString() ) );

			// Sort is sent after the rating text is set so that it works on the new text.
			_objectBlueRatingSort.SendMessage("Sort");
			_objectRedRatingSort.SendMessage("Sort");
		}

		SetUsableChar();
		SetShowButton();
	}
	
	void SetUsableChar()
	{
		List<SimpleBattleData> blueUsableData = _arenaBattleHistoryBasic.GetBlueUsableCharList();
		
		// The loop runs over the icon list, so any data entries beyond the icon count are not
		// shown. Slots without data are set empty, which clears icons left over from an earlier
		// record.
		for(int i = 0, max =_blueUsableCharIconList.Count; i < max; i++)
		{
			if(i < blueUsableData.Count)
			{
				_blueUsableCharIconList[i].SendMessage("SetTeamType", TeamType.TEAM_BLUE);
				_blueUsableCharIconList[i].SendMessage("SetCharIcon", blueUsableData[i]);
			}
			else
			{
				_blueUsableCharIconList[i].SendMessage("SetEmpty");
			}
		}
		
		List<SimpleBattleData> redUsableData = _arenaBattleHistoryBasic.GetRedUsableCharList();
		
		for(int i = 0, max =_redUsableCharIconList.Count; i < max; i++)
		{
			if(i < redUsableData.Count)
			{
				_redUsableCharIconList[i].SendMessage("SetTeamType", TeamType.TEAM_RED);
				_redUsableCharIconList[i].SendMessage("SetCharIcon", redUsableData[i]);
				// Only the red side's icons also receive SetCharRotate.
				_redUsableCharIconList[i].SendMessage("SetCharRotate");
			}
			else
			{
				_redUsableCharIconList[i].SendMessage("SetEmpty");
			}
		}
	}
	
	void SetShowButton()
	{
		// The button is disabled only when StepType is non-negative, no deck request is flagged,
		// and either deck is smaller than the battle member count. For example, with 3 members and
		// a blue deck of 2, the button is disabled and shows text 819. Every other case enables it
		// with text 2319.
		if(_arenaBattleHistoryBasic.StepType >= 0 &&
		   !_arenaBattleHistoryBasic.IsDBDeckRequest()
		   )
		{
			int battleMemberCount = ArenaBattleInfoData.GetArenaBattleModeBasicList()._battleMemberCount;

			if( _arenaBattleHistoryBasic.GetBlueBattleDeck().Count < battleMemberCount ||
			   _arenaBattleHistoryBasic.GetRedBattleDeck().Count < battleMemberCount )
			{
				_objectShowButton.SendMessage("SetButtonEnable", false);
				_objectShowButtonText.SendMessage("SetText", LocalTextData.GetLocalText(819) );
				
				return ;
			}
		}
		
		_objectShowButton.SendMessage("SetButtonEnable", true);
		_objectShowButtonText.SendMessage("SetText", LocalTextData.GetLocalText(2319) );
	}
}
