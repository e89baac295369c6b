/*
 * Drives the turn guide of an arena battle: the my-turn banner, the remaining-placement text, the
 * turn-end button and the other side's progress text. StartTurn resets all of them and then, for
 * states STEP1 to STEP6, shows the current player's name in observer mode, runs the StartMyTurn
 * coroutine on the owner's turn, or shows a waiting text otherwise. StartMyTurn plays a sound
 * chosen by step pair, vibrates, waits _myTurnEnableSeconds and then swaps the banner for the
 * progress text. UpdateGuide hides the banner and refreshes that text on the owner's turn, outside
 * observer mode.
 */
using UnityEngine;
using System.Collections;

public class ArenaBattleGuideContain : MonoBehaviour 
{
	public GameObject _objectBattleReadyExtendWindow 	= null;
	public GameObject _objectMyTurn 					= null;
	public GameObject _objectProgressGuideText 			= null;
	public GameObject _objectTurnEndButton 				= null;
	public GameObject _objectEnemyTurnProgress 			= null;
	public float _myTurnEnableSeconds 					= 1f;

	public void OnClickTurnEnd()
	{
		if(ArenaBattleManager.instance)
		{
			// Clicks in states past STEP6 are ignored; otherwise the ready-extend window is
			// notified before the manager handles the turn end.
			if(ArenaBattleManager.instance.GetState() > ArenaRoomState.ARS_STEP6)
			{
				return;
			}
			_objectBattleReadyExtendWindow.SendMessage("OnArenaTurnEnd");
			ArenaBattleManager.instance.OnArenaTurnClick();
		}
	}

	private void Awake()
	{
		Clear();
	}

	private void Clear()
	{
		// Stopping coroutines first keeps a StartMyTurn still waiting from turning the banner off
		// and redrawing the guide text after a reset or a new turn.
		StopAllCoroutines();
		
		_objectMyTurn.SetActive(false);
		_objectProgressGuideText.SetActive(false);
		_objectTurnEndButton.SetActive(false);
		_objectEnemyTurnProgress.SetActive(false);
	}

	private void StartTurn()
	{
		Clear();
		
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

		if(BattlePlayManager.IsArenaTournamentObserverMode() == true)
		{
            _objectEnemyTurnProgress.SetActive(true);
			// In observer mode text 723 gets its "@" replaced by the user ID of the team whose
			// turn it currently is.
			_objectEnemyTurnProgress.SendMessage("SetText", LocalTextData.GetLocalText(723).Replace("@", ArenaObserverManager.GetUserIDByTeamType(ArenaBattleManager.instance.GetCurrentTeamType())));
		}
		else if(BattlePlayManager.GetOwnerTeam() == updateInfo._teamType)
		{
			_objectEnemyTurnProgress.SetActive(false);
			StartCoroutine("StartMyTurn");
		}
		else
		{
            _objectEnemyTurnProgress.SetActive(true);
            _objectEnemyTurnProgress.SendMessage("SetText", LocalTextData.GetLocalText(1823));
		}
	}

	private void UpdateGuide()
	{
		if(BattlePlayManager.IsArenaTournamentObserverMode() == true)
		{
			return;
		}

		// The banner is cut short here, but a running StartMyTurn still finishes its wait and then
		// sets the banner inactive and redraws the same text.
		if(_objectMyTurn.activeInHierarchy == true)
		{
			_objectMyTurn.SetActive(false);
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
		
		if(BattlePlayManager.GetOwnerTeam() == updateInfo._teamType)
		{
			SetProgressGuideText();
		}
	}

	private IEnumerator StartMyTurn()
	{
		_objectMyTurn.SetActive(true);
		
		// Steps are paired for sound: STEP1 and STEP2 share one clip, STEP3 and STEP4 another,
		// STEP5 and STEP6 a third; other states play nothing.
		switch(ArenaBattleManager.instance.GetState())
		{
		case ArenaRoomState.ARS_STEP1:
		case ArenaRoomState.ARS_STEP2:
			GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._arenaMyTurn1);
			break;
		case ArenaRoomState.ARS_STEP3:
		case ArenaRoomState.ARS_STEP4:
			GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._arenaMyTurn2);
			break;
		case ArenaRoomState.ARS_STEP5:
		case ArenaRoomState.ARS_STEP6:
			GameUtil.PlayAudio(SoundType.ST_EFFECT, SoundExtendData.Data._arenaMyTurn3);
			break;
		}

		GameSettingManager.DiviceVibration();
		yield return new WaitForSeconds(_myTurnEnableSeconds);
		_objectMyTurn.SetActive(false);
		SetProgressGuideText();
	}

	private void SetProgressGuideText()
	{
		int newBatchCount 	= ArenaBattleManager.instance.GetBattleCharNewBatchCountByOwner();
		int maxBatchCount 	= ArenaBattleManager.instance.GetStateTurnMaxCharCount();
		// Example: a step allowing 3 characters with 1 placed gives leftCount 2, so text 1810
		// shows "2" in place of "@" and the end button stays hidden; at 0 or below only the end
		// button shows.
		int leftCount 		= maxBatchCount - newBatchCount;

		_objectTurnEndButton.SetActive(leftCount <= 0);
		_objectProgressGuideText.SetActive(leftCount > 0);
		
		if(leftCount > 0)
		{
			_objectProgressGuideText.SendMessage("SetText", LocalTextData.GetLocalText(1810).Replace("@", leftCount.ToString()));
		}
	}
}
