/*
 * Starts a spinoff battle. It records the last play info, sets up BattlePlayManager and starts the
 * battle, then decides whether to show the chapter's start story before the battle view scene
 * loads. Control then passes through BlackScene fade callbacks. OnCompleteFadeIn opens the talk
 * window, the talk window calls OnEndTalk when it ends, and OnEndTalk fades and then loads the
 * scene.
 */
using UnityEngine;

public class CampaignSpinoffStageStarter : MonoBehaviour {

	public GameObject _objectLargeTalkWindow;

	StoryDataBasic  _storyBasic;

	void StageBattleReady( CampaignSpinoffBattleBasic _battleBasic )
	{
		GameUtil.Log("StageBattleReady : index = " + _battleBasic._index);

		UserCampaignSpinoffManager.SetlastPlayInfo( _battleBasic );

		BattlePlayManager.SetBackgroundMapIndex( _battleBasic._battleMapIndex );
		BattlePlayManager.SetSimulationSeconds( 0f );
		BattlePlayManager.SetBattleModeType( BattleModeType.BATTLE_MODE_CAMPAIGN_SPINOFF, true );
		BattlePlayManager.SetPlayDataByCampaignSpinoffSelecter( _battleBasic );
		BattlePlayManager.StartBattle();

		CheckCampaignSpinoffStartStoryTalk(_battleBasic);
	}

	void CheckCampaignSpinoffStartStoryTalk(CampaignSpinoffBattleBasic _battleBasic)
	{
		// FadeOut
		// StoryTalkCheck
		// FadeIn
		// LoadScene
		// TalkWindow On
		// TalkEnd
		
		_storyBasic = StoryData.GetCampaignSpinoffStoryByLargeStory( _battleBasic );
		
		if( _storyBasic == null )
		{
			// 스토리가 없을시.
			OnEndTalk();
		}
		else
		{
			// The start story is considered only for the stage whose number equals the chapter's
			// current number.
			if( _battleBasic._stageNumber != UserCampaignSpinoffManager.GetChapterNumber( _battleBasic._chapterIndex))
			{
				// 스토리를 따로 체크하지않는 스테이지시.
				OnEndTalk();
			}
			else
			{
				// 1회성으로만 보는 스토리 처리.
				if( UserCampaignSpinoffManager.IsLargeTalkClear( _battleBasic._chapterIndex, _storyBasic._startTalkStartCode) == false )
				{
					// The talk is marked as seen before it is shown, so it is not offered again.
					UserCampaignSpinoffManager.AddLargeTalkClear( _battleBasic._chapterIndex, _storyBasic._startTalkStartCode, true);
					
					BlackScene.instance.SetFadeIn( OnCompleteFadeIn );
				}
				else
				{
					// 스토리 했던거면 이벤트 호출 안하고 전장로드.
					OnEndTalk();
				}
			}
		}
	}
	
	void OnCompleteFadeIn()
	{
		if( _storyBasic != null)
		{
			_objectLargeTalkWindow.SetActive( true);
			// The talk window is told to call OnEndTalk on this object when the talk ends.
			_objectLargeTalkWindow.SendMessage("SetTalkValue", new LargeTalkValue( _storyBasic.GetStartTalkList(), this.gameObject, "OnEndTalk", false, false));	
		}
		else
		{
			OnEndTalk();
		}
	}

	void OnEndTalk()
	{
		// Every path ends here, so the scene always loads after a fade.
		BlackScene.instance.SetFadeIn( LoadBattleViewScene );
	}

	void LoadBattleViewScene()
	{
		GameUtil.Log(" LoadBattleViewScene LevelType.LT_BATTLE_VIEW ");
		// Loads with the map index set earlier in StageBattleReady.
		LoadingManager.LoadLevelAsync( LoadingManager.LevelType.LT_BATTLE_VIEW, BackgroundMapData.GetUiMapPath(BattlePlayManager.GetBackgroundMapIndex())); 
	}
}
