/*
 * Runs the battle-result screen as a chain of steps. SetGameResultStep records a
 * GameResultStepManagerState and starts StartGameResultStep, which handles that one state. Most
 * steps come in pairs: an _S state starts work, often a coroutine, and that work calls the
 * matching _E state, which picks the next _S state from the battle mode and the outcome. Star
 * count and reward data arrive through BattleResultStar and BattleResultReward and are stored in
 * fields that later steps read. Pop-up steps wait until their window is no longer active before
 * the chain moves on.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class GameResultStepManager : MonoBehaviour
{
	public GameObject _objectFadeOut;
	public GameObject _objectBattleScriptWindow;
	public GameObject _objectLargeTalkWindow;
	public Transform _transformMainCamera;
	public Transform _transformPanel30;
	public Transform _transformBattleResultAniStar;
	public Transform _transformBattleResultAniChar;
	public GameObject _objectResultWindow;
	public GameObject _objectResultResward;
	public GameObject _objectBattleRepeatAlarm;
	/// <summary>
	/// Objects hidden by OnInActiveObject; it turns off only entries that are active, and a null
	/// entry would throw.
	/// </summary>
	public GameObject[] _objectInActiveArray;

	/// <summary>
	/// The current step. It starts at the enum's default value, so a first request for that same
	/// value is ignored by SetGameResultStep.
	/// </summary>
	GameResultStepManagerState _stepState;
	GameObject _objectTierEffect;
	/// <summary>
	/// Filled by BattleResultReward; the reward and arena coroutines poll until it is non-null, and
	/// the icon steps call it without a null check.
	/// </summary>
	ResultData _resultData;
	/// <summary>
	/// Stored by BattleResultStar and read only when GRSM_RESULT_STAR_S starts, so it must be set
	/// before that step.
	/// </summary>
	int _resultStar;
	
	void Awake()
	{
		_resultData	= null;
		_resultStar	= 0;
	}

	/// <summary>
	/// Hides every listed object plus both result animation anchors; the anchors are turned on
	/// again by ResultStarProcess.
	/// </summary>
	void OnInActiveObject()
	{
		for(int i = 0; i < _objectInActiveArray.Length; ++i)
		{
			if(true == _objectInActiveArray[i].activeSelf)
			{
				_objectInActiveArray[i].SetActive(false);
			}
		}

		_transformBattleResultAniStar.gameObject.SetActive(false);
		_transformBattleResultAniChar.gameObject.SetActive(false);
	}

	/// <summary>
	/// Requests for the step already current are dropped. This stops an _E handler that is reached
	/// twice from restarting the chain. The coroutine is started by name, which allows it to be
	/// stopped by name.
	/// </summary>
	void SetGameResultStep(GameResultStepManagerState _state)
	{
		if(_stepState == _state)
		{
			return;
		}

		_stepState = _state;
		StartCoroutine("StartGameResultStep", _stepState);
	}

	/// <summary>
	/// Waits one frame first, so the step always runs after the call that requested it. _stepState
	/// is already updated, so if the level check below ends the step early, another request for the
	/// same state is still ignored.
	/// </summary>
	IEnumerator StartGameResultStep(GameResultStepManagerState _state)
	{
		yield return null;

		if(true == LoadingManager.IsNotChangeLevel())
		{
			yield break;
		}

		// The result window is told about each step as an int, but only while it is active in the
		// hierarchy.
		if(null != _objectResultWindow && true == _objectResultWindow.activeInHierarchy)
		{
			_objectResultWindow.SendMessage("SetGameResultStep", (int)_state);
		}

		switch(_state)
		{
		case GameResultStepManagerState.GRSM_BATTLE_SCRIPT_S:
			{
				StartCoroutine("StartBattleResultScript");
			}
			break;

		case GameResultStepManagerState.GRSM_BATTLE_SCRIPT_E:
			{
				// Each _E case only chooses the next step; GRSM_BATTLE_SCRIPT_E always leads to
				// the star display.
				SetGameResultStep(GameResultStepManagerState.GRSM_RESULT_STAR_S);
			}
			break;

		case GameResultStepManagerState.GRSM_RESULT_STAR_S:
			{
				StartCoroutine("ResultStarProcess", _resultStar);
			}
			break;

		case GameResultStepManagerState.GRSM_RESULT_STAR_E:
			{
				// Territorial history skips every later step: it fades to white over 0.5 s, then
				// BlackScene fades in and calls LoadLobby. Arena battles go to the tier step, and
				// all other modes go to the level-up step.
				if(true == BattlePlayManager.IsTerritorialHistory())
				{
					_objectFadeOut.SetActive(true);
					_objectFadeOut.SendMessage("SetColor", new Color(1, 1, 1, 0));
					_objectFadeOut.SendMessage("StartFadeEffect", new ColorFadeData(new Color(1, 1, 1, 0), 0, new Color(1, 1, 1, 1), 0.5f));
					yield return new WaitForSeconds(0.5f);

					BlackScene.instance.SetFadeIn(LoadLobby);
				}
				else if(true == BattlePlayManager.IsArenaBattleMode())
				{
					SetGameResultStep(GameResultStepManagerState.GRSM_TIER_CHANGE_S);
				}
				else
				{
					SetGameResultStep(GameResultStepManagerState.GRSM_USER_LEVEL_UP_S);
				}
			}
			break;

		case GameResultStepManagerState.GRSM_USER_LEVEL_UP_S:
			{
				StartCoroutine("StartBattleResultReward");
			}
			break;

		case GameResultStepManagerState.GRSM_USER_LEVEL_UP_E:
			{
				SetGameResultStep(GameResultStepManagerState.GRSM_RANDOMBOX_USE_S);
			}
			break;

		case GameResultStepManagerState.GRSM_TIER_CHANGE_S:
			{
				StartCoroutine("StartBattleResultArena");
			}
			break;

		case GameResultStepManagerState.GRSM_TIER_CHANGE_E:
			{
				if(null != _objectTierEffect)
				{
					Destroy(_objectTierEffect, 0.1f);
				}

				// The arena path rejoins the common flow at the random-box step, skipping the
				// level-up step.
				SetGameResultStep(GameResultStepManagerState.GRSM_RANDOMBOX_USE_S);
			}
			break;

		case GameResultStepManagerState.GRSM_RANDOMBOX_USE_S:
			{
				// Nothing in this class moves past this step. The flow resumes only when
				// SetGameResultStep receives GRSM_RANDOMBOX_USE_E.
				_objectResultWindow.SetActive(true);
				_objectResultWindow.SendMessage("SetResult", _resultData);
			}
			break;

		case GameResultStepManagerState.GRSM_RANDOMBOX_USE_E:
			{
				SetGameResultStep(GameResultStepManagerState.GRSM_RESULT_ICON_S);
			}
			break;

		case GameResultStepManagerState.GRSM_RESULT_ICON_S:
			{
				// A battle-end result counts as a win for the music, even when IsResultWin is
				// false.
				if(true == _resultData.IsResultWin() || true == BattlePlayManager.IsGameResultBattleEnd())
				{
					GameUtil.PlayAudio(SoundType.ST_BGM, SoundExtendData.Data._battleResultWinBGM);
				}
				else
				{
					GameUtil.PlayAudio(SoundType.ST_BGM, SoundExtendData.Data._battleResultLoseBGM);
				}

				_objectResultResward.SendMessage("SetRewardIconList");
			}
			break;

		case GameResultStepManagerState.GRSM_RESULT_ICON_E:
			{
				// Only wins show the large talk and the new-chapter, season and spin-off notices.
				// Losses go straight to the main quest step.
				if(true == _resultData.IsResultWin())
				{
					yield return new WaitForSeconds(0.5f);
					SetGameResultStep(GameResultStepManagerState.GRSM_LARGE_TALK_S);
				}
				else
				{
					SetGameResultStep(GameResultStepManagerState.GRSM_MAIN_QUEST_S);
				}
			}
			break;

		case GameResultStepManagerState.GRSM_LARGE_TALK_S:
			{
				_objectResultWindow.SendMessage("OnResultWinProcess");
			}
			break;

		case GameResultStepManagerState.GRSM_LARGE_TALK_E:
			{
				SetGameResultStep(GameResultStepManagerState.GRSM_NEW_CHAPTER_NORMAL);
			}
			break;

		case GameResultStepManagerState.GRSM_NEW_CHAPTER_NORMAL:
			{
				if(false == BattleRepeatManager.IsBattleRepeat())
				{
					if(true == BattlePlayManager.IsCampaignBattleModeAllSeason())
					{
						// Checks season types 0 and 1 in order and shows at most one notice per
						// step. The first season with a pending new chapter is handled, and a
						// pending flag on the other season stays set.
						int _seasonType	= 0;

						while(_seasonType < 2)
						{
							if(UserCampaignManager.GetCampaignNewChapter(_seasonType) != 0)
							{
								CampaignModeChapterBasic _chapterBasic = CampaignModeData.Data(_seasonType).GetChapterBasicbyIndex(UserCampaignManager.GetCampaignNewChapter(_seasonType));
								// The flag is cleared before the box is shown, so the notice
								// appears once even if the lookup returns null or the box is
								// missing.
								UserCampaignManager.SetCampaignNewChapter(_seasonType, 0);
			
								if(null != _chapterBasic && null != FindObjectManager.instance)
								{
									GameObject _objectMessageBox = FindObjectManager.instance.GetObject("NewChapterMessageBox");
				
									if(null != _objectMessageBox)
									{
										_objectMessageBox.SetActive(true);
										_objectMessageBox.SendMessage("SetMessageBox", new NewChapterMessageBoxData(_chapterBasic, NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL1));
									}
				
									// The short wait lets the box finish activating before the
									// loop below waits for it to close.
									yield return new WaitForSeconds(0.3f);
				
									while(null != _objectMessageBox && true == _objectMessageBox.activeInHierarchy)
									{
										yield return null;
									}
								}

								// This break leaves the while loop, not the switch, so the
								// transition below still runs.
								break;
							}

							++_seasonType;
						}
					}
				}

				SetGameResultStep(GameResultStepManagerState.GRSM_NEW_CHAPTER_HARD);
			}
			break;

		case GameResultStepManagerState.GRSM_NEW_CHAPTER_HARD:
			{
				if(false == BattleRepeatManager.IsBattleRepeat())
				{
					if(true == BattlePlayManager.IsCampaignBattleModeAllSeason())
					{
						int _seasonType	= 0;
				
						while(_seasonType < 2)
						{
							if(UserCampaignManager.GetCampaignNewChapterHard(_seasonType) != 0)
							{
								// Same pattern as the normal chapter step, but reads and clears
								// the hard-mode flags and shows the level-two notice type.
								CampaignModeChapterBasic _chapterBasic = CampaignModeData.Data(_seasonType).GetChapterBasicbyIndex(UserCampaignManager.GetCampaignNewChapterHard(_seasonType));
								UserCampaignManager.SetCampaignNewChapterHard(_seasonType, 0);
			
								if(null != _chapterBasic && null != FindObjectManager.instance)
								{
									GameObject _objectMessageBox = FindObjectManager.instance.GetObject("NewChapterMessageBox");
				
									if(null != _objectMessageBox)
									{
										_objectMessageBox.SetActive(true);
										_objectMessageBox.SendMessage("SetMessageBox", new NewChapterMessageBoxData(_chapterBasic, NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL2));
									}
				
									yield return new WaitForSeconds(0.3f);
				
									while(null != _objectMessageBox && true == _objectMessageBox.activeInHierarchy)
									{
										yield return null;
									}
								}

								break;
							}

							++_seasonType;
						}
					}
				}

				SetGameResultStep(GameResultStepManagerState.GRSM_NEW_SEASON);
			}
			break;

		case GameResultStepManagerState.GRSM_NEW_SEASON:
			{
				if(false == BattleRepeatManager.IsBattleRepeat())
				{
					if(true == BattlePlayManager.IsCampaignBattleModeAllSeason())
					{
						int _seasonType	= 0;
				
						while(_seasonType < 2)
						{
							if(UserCampaignManager.GetCampaignNewSeason(_seasonType) != 0)
							{
								// A new season shows the season's first chapter instead of an
								// indexed one.
								CampaignModeChapterBasic _chapterBasic = CampaignModeData.Data(_seasonType).GetChapterBasicbyFirst();
								UserCampaignManager.SetCampaignNewSeason(_seasonType, 0);
			
								if(null != _chapterBasic && null != FindObjectManager.instance)
								{
									GameObject _objectMessageBox = FindObjectManager.instance.GetObject("NewChapterMessageBox");
				
									if(null != _objectMessageBox)
									{
										_objectMessageBox.SetActive(true);
										_objectMessageBox.SendMessage("SetMessageBox", new NewChapterMessageBoxData(_chapterBasic, NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_NEW_SEASON));
									}
				
									yield return new WaitForSeconds(0.3f);
				
									while(null != _objectMessageBox && true == _objectMessageBox.activeInHierarchy)
									{
										yield return null;
									}
								}

								break;
							}

							++_seasonType;
						}
					}
				}

				SetGameResultStep(GameResultStepManagerState.GRSM_ALL_CLEAR_SPINOFF);
			}
			break;

		case GameResultStepManagerState.GRSM_ALL_CLEAR_SPINOFF:
			{
				if(false == BattleRepeatManager.IsBattleRepeat())
				{
					if(true == BattlePlayManager.IsCampaignSpinoffBattleMode() && UserCampaignSpinoffManager.GetAllClearStage() != 0)
					{
						// Spin-off all-clear is a single value rather than per season; zero means
						// there is nothing to show.
						CampaignSpinoffChapterBasic _chapterBasic = CampaignSpinoffModeData.GetChapterBasicbyIndex(UserCampaignSpinoffManager.GetAllClearStage());
						UserCampaignSpinoffManager.SetAllClearStage(0);
			
						if(null != _chapterBasic && null != FindObjectManager.instance)
						{
							GameObject _objectMessageBox = FindObjectManager.instance.GetObject("NewChapterMessageBox");
				
							if(null != _objectMessageBox)
							{
								_objectMessageBox.SetActive(true);
								_objectMessageBox.SendMessage("SetMessageBox", new NewChapterMessageBoxData(_chapterBasic, NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_SPINOFF_ALLCLEAR));
							}
				
							yield return new WaitForSeconds(0.3f);
				
							while(null != _objectMessageBox && true == _objectMessageBox.activeInHierarchy)
							{
								yield return null;
							}
						}
					}
				}

				SetGameResultStep(GameResultStepManagerState.GRSM_MAIN_QUEST_S);
			}
			break;

		case GameResultStepManagerState.GRSM_MAIN_QUEST_S:
			{
				// The main quest is shown only outside repeat battles and when the quest alarm
				// option is on; otherwise the step ends at once.
				if(false == BattleRepeatManager.IsBattleRepeat() && true == GameSettingManager.GameSettingData.IsSwitchOption(GameSettingSwitchType.GGST_QUEST_ALARM))
				{
					_objectResultWindow.SendMessage("StartMainQuest");
				}
				else
				{
					SetGameResultStep(GameResultStepManagerState.GRSM_MAIN_QUEST_E);
				}
			}
			break;

		case GameResultStepManagerState.GRSM_MAIN_QUEST_E:
			{
				SetGameResultStep(GameResultStepManagerState.GRSM_RSULTWINDOW_BUTTON_S);
			}
			break;

		case GameResultStepManagerState.GRSM_RSULTWINDOW_BUTTON_S:
			{
				_objectResultWindow.SendMessage("StartButtonActive");
			}
			break;

		case GameResultStepManagerState.GRSM_RSULTWINDOW_BUTTON_E:
			{
				BackButtonChecker.instance.InitEscapeTime();

				// Marks the battle result as finished before the repeat check.
				BattlePlayManager.SetBattlePlayStateType(BattlePlayStateType.BPST_BATTLE_RESULT_END);

				SetGameResultStep(GameResultStepManagerState.GRSM_BATTLE_REPEAT_CHECK);
			}
			break;
		case GameResultStepManagerState.GRSM_BATTLE_REPEAT_CHECK:
			{
				BattleRepeatState _battleRepeatState = BattleRepeatManager.GetStateCheckAbleNextBattle();
				switch(_battleRepeatState)
				{
					// No repeat window when repeating is off or still running.
					case BattleRepeatState.NONE:
					case BattleRepeatState.BRS_ING:
						{
						}
						break;

					case BattleRepeatState.BRS_CANCLE_RESERVATION:
					case BattleRepeatState.BRS_STOP_CANCLE:
					case BattleRepeatState.BRS_STOP_MOVEMENT:
					case BattleRepeatState.BRS_STOP_INVEN:
					case BattleRepeatState.BRS_STOP_REPEAT_DONE:
					case BattleRepeatState.BRS_STOP_LOSE:
					case BattleRepeatState.BRS_STOP_DUNGEON_CLOSE:
					case BattleRepeatState.BRS_STOP_MAX_LEVEL_ONE:
					case BattleRepeatState.BRS_STOP_MAX_LEVEL_ALL:
						{
							// When the repeat was set to quit the app at its end, the quit
							// coroutine starts and repeat state is reset. The coroutine waits one
							// second before quitting, so Initialize runs first. The yield break
							// also skips the quest and alarm handling below.
							if(1 == BattleRepeatManager.GetEndAppQuit())
							{
								StartCoroutine("BattleRepatEndAppQuitProcess");
								BattleRepeatManager.Initialize();

								yield break;
							}

							if(null != FindObjectManager.instance)
							{
								GameObject _objectBattleRepeat = FindObjectManager.instance.GetObject("BattleRepeatWindow");

								// Turning the window off before turning it on again makes Unity
								// run its disable and enable callbacks, even if it was already
								// open.
								if(true == _objectBattleRepeat.activeSelf)
								{
									_objectBattleRepeat.SetActive(false);
								}

								_objectBattleRepeat.SetActive(true);
								_objectBattleRepeat.SendMessage("SetBattleRepeatWindow", _battleRepeatState);
							}
						}
						break;
				}

				// A newly inserted main quest mission is handled only outside repeat battles.
				if(false == BattleRepeatManager.IsBattleRepeat() && null != MainQuestHelper.instance.GetNewInsertMission())
				{
					MainQuestHelper.instance.WaitActiveQuestProcess();
				}

				if(null != _objectBattleRepeatAlarm && true == _objectBattleRepeatAlarm.activeInHierarchy)
				{
					_objectBattleRepeatAlarm.SendMessage("SetBattleRepeatAlarm");
				}
			}
			break;
		}
	}

	/// <summary>
	/// If no script is set up but the window is already active, this still waits for it to close
	/// before the star step.
	/// </summary>
	IEnumerator StartBattleResultScript()
	{
		int _sStep	= 0;
		int _eStep	= 0;
		
		// A repeat battle plays no talk, so the step is not asked for: asking marks a win talk seen.
		if(false == BattleRepeatManager.IsBattleRepeat() && true == IsScriptStep(ref _sStep, ref _eStep))
		{
			_objectBattleScriptWindow.SetActive(true);
			_objectBattleScriptWindow.SendMessage("SetUpBattleScript", BattleScriptData.GetBattleScriptBasicListByStep(_sStep, _eStep));
		}

		while(true == _objectBattleScriptWindow.activeSelf)
		{
			yield return null;
		}

		SetGameResultStep(GameResultStepManagerState.GRSM_BATTLE_SCRIPT_E);
	}

	/// <summary>
	/// Returns true and fills both step numbers only when a talk should play; otherwise it leaves
	/// them unchanged (0 from the caller). Blue winning counts as the player's win.
	/// </summary>
	bool IsScriptStep(ref int _sStep, ref int _eStep)
	{
		if(true == BattlePlayManager.IsCampaignBattleModeAllSeason())
		{
			CampaignModeBattleBasic _campaignModeBattleBasic = BattlePlayManager.GetCampaignModeBattleBasic();

			if(null != _campaignModeBattleBasic)
			{
				if(BattlePlayManager.GetWinTeam() == ResultType.RESULT_BLUE_WIN)
				{
					// A win talk plays only for the stage equal to the user's current story stage,
					// only when its start step is above 0, and only once. It is marked cleared
					// here, before it is shown.
					if(_campaignModeBattleBasic._index == UserCampaignManager.GetCampaignStoryStage(_campaignModeBattleBasic._seasonType) &&
					   _campaignModeBattleBasic._winScriptStartStep > 0 && false == UserCampaignManager.IsSmallTalkClear(_campaignModeBattleBasic._seasonType, _campaignModeBattleBasic._winScriptStartStep))
					{
						UserCampaignManager.AddSmallTalkClear(_campaignModeBattleBasic._seasonType, _campaignModeBattleBasic._winScriptStartStep, false);

						_sStep	= _campaignModeBattleBasic._winScriptStartStep;
						_eStep	= _campaignModeBattleBasic._winScriptEndStep;
						
						return true;
					}
				}
				else
				{
					// Lose talks have no cleared check, so they play after every loss at the
					// current story stage.
					if(_campaignModeBattleBasic._index == UserCampaignManager.GetCampaignStoryStage(_campaignModeBattleBasic._seasonType) && _campaignModeBattleBasic._loseScriptStartStep > 0)
					{
						_sStep	= _campaignModeBattleBasic._loseScriptStartStep;
						_eStep	= _campaignModeBattleBasic._loseScriptEndStep;
						
						return true;
					}
				}
			}
		}
		else if(true == BattlePlayManager.IsCampaignSpinoffBattleMode())
		{
			CampaignSpinoffBattleBasic _campaignSpinoffBattleBasic = BattlePlayManager.GetCampaignSpinoffBattleBasic();

			if(null != _campaignSpinoffBattleBasic)
			{
				if(BattlePlayManager.GetWinTeam() == ResultType.RESULT_BLUE_WIN)
				{
					// Spin-off follows the same rules, matching the battle's stage number against
					// the user's chapter progress for that chapter index.
					if(_campaignSpinoffBattleBasic._stageNumber == UserCampaignSpinoffManager.GetChapterNumber(_campaignSpinoffBattleBasic._chapterIndex) &&
					   _campaignSpinoffBattleBasic._winScriptStartStep > 0 && false == UserCampaignSpinoffManager.IsSmallTalkClear(_campaignSpinoffBattleBasic._chapterIndex, _campaignSpinoffBattleBasic._winScriptStartStep))
					{
						UserCampaignSpinoffManager.AddSmallTalkClear(_campaignSpinoffBattleBasic._chapterIndex, _campaignSpinoffBattleBasic._winScriptStartStep, false);

						_sStep	= _campaignSpinoffBattleBasic._winScriptStartStep;
						_eStep	= _campaignSpinoffBattleBasic._winScriptEndStep;
						
						return true;
					}
				}
				else
				{
					if(_campaignSpinoffBattleBasic._stageNumber == UserCampaignSpinoffManager.GetChapterNumber(_campaignSpinoffBattleBasic._chapterIndex) && _campaignSpinoffBattleBasic._loseScriptStartStep > 0)
					{
						_sStep	= _campaignSpinoffBattleBasic._loseScriptStartStep;
						_eStep	= _campaignSpinoffBattleBasic._loseScriptEndStep;
						
						return true;
					}
				}
			}
		}
		else if(true == BattlePlayManager.IsEscortMode())
		{
			// Escort plays a script only on a red win, and uses one step as both start and end,
			// for example step 12 to 12.
			if(BattlePlayManager.GetWinTeam() == ResultType.RESULT_RED_WIN)
			{
				_sStep = EscortBattleInfoData.Info._escortBattleLoseScript;
				_eStep = EscortBattleInfoData.Info._escortBattleLoseScript;

				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Passed to BlackScene.SetFadeIn as the callback once the white fade-out ends.
	/// </summary>
	void LoadLobby()
	{
		LoadingManager.LoadLevelAsync(LoadingManager.LevelType.LT_LOBBY, string.Empty);
	}

	void BattleResultStar(int _star)
	{
		_resultStar = _star;
	}

	/// <summary>
	/// The parameter hides the field of the same name; it holds the value the field had when
	/// GRSM_RESULT_STAR_S started. Season type stays 0 outside campaign modes, and illustrations
	/// are looked up for that season.
	/// </summary>
	IEnumerator ResultStarProcess(int _resultStar)
	{
		int _seasonType	= 0;

		if(true == BattlePlayManager.IsCampaignBattleModeAllSeason())
		{
			_seasonType = BattlePlayManager.GetCampaignModeBattleBasic()._seasonType;
		}

		yield return new WaitForSeconds(1);

		string _resultStarAni	= string.Empty;
		string _resultEffect	= string.Empty;
		string _resultIllust	= string.Empty;
		
		// Stops current audio before the result sound effect plays.
		SoundManager.instance.StopAudio();

		// A battle-end result overrides the win/lose branch and always uses the win particle and
		// sound.
		if(true == BattlePlayManager.IsGameResultBattleEnd())
		{
			_resultEffect = "result_particle_win";

			if(true == BattlePlayManager.IsArenaTournamentObserverMode())
			{
				_resultStarAni = "result_effect_arena_observer_battle_end";
				
				ArenaTournamentBasicList _arenaTournamentBasicList = ArenaTournamentData.GetArenaTournamentBasicList();
				
				if(null !=  _arenaTournamentBasicList)
				{
					_resultIllust = _arenaTournamentBasicList._observerBattleResultAnimPrefab;
				}
			}
			else
			{
				_resultStarAni = "result_effect_battle_end";
				_resultIllust = SetCharIllustFile(CampaignModeData.Data(_seasonType).GetCampaignSeasonModeData().GetBattleResultIllustByStar(3));
			}
			
			GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._battleResultWin);
		}
		else
		{
			if(true == BattlePlayManager.IsOwnerWin())
			{
				if(true == BattlePlayManager.IsCampaignSpinoffBattleMode())
				{
					_resultStarAni = "result_effect_win";
					_resultIllust = SetCharIllustFile(CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList()._battleResultWinIllust);
				}
				else
				{
					// One and two stars use the table illustration directly. Three stars and any
					// other count let SetCharIllustFile swap in a party member's art. For example,
					// a win with star value 0 plays "result_effect_win" and uses the three-star
					// illustration as its default.
					if(_resultStar == 1)
					{
						_resultStarAni = "result_effect_star_1";
						_resultIllust = CampaignModeData.Data(_seasonType).GetCampaignSeasonModeData().GetBattleResultIllustByStar(1);
					}
					else if(_resultStar == 2)
					{
						_resultStarAni = "result_effect_star_2";
						_resultIllust = CampaignModeData.Data(_seasonType).GetCampaignSeasonModeData().GetBattleResultIllustByStar(2);
					}
					else if(_resultStar == 3)
					{
						_resultStarAni = "result_effect_star_3";
						_resultIllust = SetCharIllustFile(CampaignModeData.Data(_seasonType).GetCampaignSeasonModeData().GetBattleResultIllustByStar(3));
					}
					else
					{
						_resultStarAni = "result_effect_win";
						_resultIllust = SetCharIllustFile(CampaignModeData.Data(_seasonType).GetCampaignSeasonModeData().GetBattleResultIllustByStar(3));
					}
				}
				
				_resultEffect = "result_particle_win";
				GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._battleResultWin);
			}
			else
			{
				if(true == BattlePlayManager.IsCampaignSpinoffBattleMode())
				{
					// Loss illustrations never go through SetCharIllustFile, so party art is used
					// only for wins.
					_resultStarAni = "result_effect_lose";
					_resultIllust = CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList()._battleResultLoseIllust;
				}
				else
				{
					_resultStarAni = "result_effect_lose";
					_resultIllust = CampaignModeData.Data(_seasonType).GetCampaignSeasonModeData().GetBattleResultIllustByStar(0);
				}
				
				_resultEffect = "result_particle_lose";
				GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._battleResultLose);
			}
		}

		GameObject _objectStar = ResourceManager.LoadBundleToGameObject(BundleType.Prefab, _resultStarAni);
		// Either object may be null when its name is empty or fails to load; each is used only if
		// it was created.
		GameObject _objectIllust = NpcPrefabsManager.Instance.GetNpcPrefab(_resultIllust, null, Vector3.zero, Quaternion.Euler(0, 0, 0));

		if(null != _objectIllust)
		{
			Transform tm = _objectIllust.transform;
			tm.parent			= _transformBattleResultAniChar;
			tm.localScale		= Vector3.one;
			tm.localPosition	= Vector3.zero;

			_transformBattleResultAniChar.gameObject.SetActive(true);
			_objectIllust.SetActive(true);

			// The result voice is played for the shown illustration, except in arena tournament
			// observer mode.
			if(false == BattlePlayManager.IsArenaTournamentObserverMode())
			{
				gameObject.SendMessage("SetBattleVoicePlayerType", BattleVoicePlayerType.BVPT_RESULT);
				gameObject.SendMessage("AutoStartVoiceBattlePlay", _resultIllust);
			}
		}

		if(null != _objectStar)
		{
			Transform tm = _objectStar.transform;
			tm.parent			= _transformBattleResultAniStar;
			tm.localScale		= Vector3.one;
			tm.localPosition	= Vector3.zero;

			_transformBattleResultAniStar.gameObject.SetActive(true);
			_objectStar.SetActive(true);
		}
		
		GameObject _objectEffect = ResourceManager.LoadBundleToGameObject(BundleType.Prefab, _resultEffect);
		
		if(null != _objectEffect)
		{
			Transform tm = _objectEffect.transform;
			// The particle effect is attached to the main camera, not to the result panel.
			tm.parent			= _transformMainCamera;
			tm.localScale		= Vector3.one;
			tm.localPosition	= Vector3.zero;
			
			_objectEffect.SetActive(true);
		}

		// The result stays on screen for three seconds. The star and illustration are only hidden,
		// while the effect is destroyed half a second later.
		yield return new WaitForSeconds(3.0f);

		if(null != _objectStar)
		{
			_objectStar.SetActive(false);
		}

		if(null != _objectIllust)
		{
			_objectIllust.SetActive(false);
		}
		
		if(null != _objectEffect)
		{
			Destroy(_objectEffect, .5f);
		}

		SetGameResultStep(GameResultStepManagerState.GRSM_RESULT_STAR_E);
	}

	void BattleResultReward(ResultData _result)
	{
		_resultData = _result;
	}

	IEnumerator StartBattleResultReward()
	{
		// Waits for BattleResultReward. The step cannot finish until reward data arrives.
		while(null == _resultData)
		{
			yield return null;
		}

		if(null != LevelUpWindow.Instance && true == LevelUpWindow.Instance.IsLevelUp())
		{
			// The do-while yields at least one frame before the first IsWindowLive check, giving
			// the window time to open.
			LevelUpWindow.Instance.StartLevelUpEventProcess();

			//window 종료 대기
			do
			{
				yield return null;
			}while(true == LevelUpWindow.Instance.IsWindowLive());
		}

		SetGameResultStep(GameResultStepManagerState.GRSM_USER_LEVEL_UP_E);
	}

	IEnumerator StartBattleResultArena()
	{
		while(null == _resultData)
		{
			yield return null;
		}

		// With no tier effect held, the tier step ends as soon as the result data exists.
		if(null == _objectTierEffect)
		{
			SetGameResultStep(GameResultStepManagerState.GRSM_TIER_CHANGE_E);
		}
	}

	IEnumerator BattleRepatEndAppQuitProcess()
	{
		yield return new WaitForSeconds(1);
		
		GameUtil.Log("BattleRepatEndAppQuitProcess");

		Application.Quit();
	}

	/// <summary>
	/// Builds candidates from each owner character that has a prefab name. It uses the previous
	/// costume's design when a previous costume code is set, and the current design when the code
	/// is -1. Names that are "none" or empty are skipped.
	/// </summary>
	string SetCharIllustFile(string _defalutIllust)
	{
		List<BattleCharData> _ownerBattleCharList = BattlePlayManager.GetOwnerBattleCharList();

		List<string> _resultIllustList = new List<string>();

		for(int index = 0, count = _ownerBattleCharList.Count; index < count; ++index)
		{
			CharBasic _charBasic = _ownerBattleCharList[index].GetChar();

			if(null == _charBasic)
			{
				continue;
			}

			if(-1 == _ownerBattleCharList[index].GetPrevCostumeCode())
			{
				if("none" == _ownerBattleCharList[index].GetCharDesignBasic()._npcPrefeb)
				{
					continue;
				}
				
				if(true == string.IsNullOrEmpty(_ownerBattleCharList[index].GetCharDesignBasic()._npcPrefeb))
				{
					continue;
				}
				
				_resultIllustList.Add(_ownerBattleCharList[index].GetCharDesignBasic()._npcPrefeb);
			}
			else
			{
				if("none" == _charBasic.GetCharDesignBasic(_ownerBattleCharList[index].GetPrevCostumeCode())._npcPrefeb)
				{
					continue;
				}
				
				if(true == string.IsNullOrEmpty(_charBasic.GetCharDesignBasic(_ownerBattleCharList[index].GetPrevCostumeCode())._npcPrefeb))
				{
					continue;
				}
				
				_resultIllustList.Add(_charBasic.GetCharDesignBasic(_ownerBattleCharList[index].GetPrevCostumeCode())._npcPrefeb);
			}
		}

		// The default is always a candidate and is not checked for empty. With two usable party
		// prefabs there are three entries, and Random.Range(0, 3) picks each with a one-in-three
		// chance.
		_resultIllustList.Add(_defalutIllust);

		if(1 == _resultIllustList.Count)
		{
			return _resultIllustList[0];
		}
		
		return _resultIllustList[UnityEngine.Random.Range(0, _resultIllustList.Count)];
	}
}
