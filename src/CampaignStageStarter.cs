/*
 * Starts a campaign battle, either from the last played stage (quick start) or from a chosen
 * battle entry. StageBattleReady stores the selection and the play data in UserCampaignManager and
 * BattlePlayManager, then checks for an opening story. When a story is due, it is marked seen, the
 * screen fades and the large talk window plays it. Every path ends in OnEndTalk, which fades again
 * and loads the battle view scene for the stored map.
 */
using UnityEngine;

//================================================================================
// CampaignMode StageStarter Button.
//================================================================================
public class CampaignStageStarter : MonoBehaviour
{
	public GameObject _objectLargeTalkWindow;			// Large Unit Waiting for Battle

	public GameObject	_objectUiMoveController;		// UiMoveController.prefab Instance

	/// <summary>
	/// Set by CheckCampaignStartStoryTalk and read after the fade in OnCompleteFadeIn.
	/// </summary>
	private StoryDataBasic _storyBasic;					// Campaign Mode dialogue progress basic information

	//--------------------------------------------------------------------------------
	// Start Quick Start Battle.
	//--------------------------------------------------------------------------------
	void QuickStart()
	{
		int seasonType = UserCampaignManager.GetLastSelectModeSeason();

		int stageNum = UserCampaignManager.GetLastPlayStageNumber(seasonType);
		// A stored stage beyond the season's battle count is clamped to the last battle.
		if (CampaignModeData.Data(seasonType).GetBattleListCount() < stageNum)
		{
			stageNum = CampaignModeData.Data(seasonType).GetBattleListCount();
		}

		CampaignModeBattleBasic basic = CampaignModeData.Data(seasonType).GetCampaignBattleBasicByNumber(stageNum, false);
		if (basic == null)
		{
			return;
		}

		// Packs battle index and level into one value; for example, index 15 at level 1 gives 151.
		// Season 1 and the spin-off seasons send different move-controller targets.
		int nNextGotoValue = basic._index * 10 + UserCampaignManager.GetLastPlayStageLevel(seasonType);

		if (seasonType == (int)CampaignModeSeasonType.CMST_SEASON_1)		// CampaignMode
		{
			_objectUiMoveController.SendMessage("SelectTarget", new UIMoveControllerBasic(1, nNextGotoValue));
		}
		else						// SpinOff
		{
			_objectUiMoveController.SendMessage("SelectTarget", new UIMoveControllerBasic(44, nNextGotoValue));
		}
	}

	//--------------------------------------------------------------------------------
	// Prepare to start battle.
	//--------------------------------------------------------------------------------
	void StageBattleReady(CampaignModeBattleBasic _battleBasic)
	{
		GameUtil.Log("StageBattleReady : index = " + _battleBasic._index);

		// sending values for next battle
		UserCampaignManager.SetSelectChapterNumber(_battleBasic._seasonType, _battleBasic._chapterIndex);

		// Runs before CheckCampaignStartStoryTalk, which compares this battle's index with
		// GetCampaignStoryStage for the same season. The last-play info stored next is what
		// QuickStart and the quick-start button read back.
		UserCampaignManager.SetCampaignStoryStage(_battleBasic._seasonType);

		// Info for Quick Start setting
		UserCampaignManager.SetLastPlayStageInfo(_battleBasic._seasonType, (int)UserCampaignManager.GetSelectChapterLevel(_battleBasic._seasonType), _battleBasic._index);

		// next stage
		BattlePlayManager.SetBackgroundMapIndex(_battleBasic._battleMapIndex);
		BattlePlayManager.SetSimulationSeconds(0f);

		// BattleMode Type Setting -> Campaign
		BattlePlayManager.SetBattleModeType(CampaignModeData.GetChangeBattleModeTypeBySeasonType(_battleBasic._seasonType), true);

		// Sending values for next battle
		BattlePlayManager.SetPlayDataByCampaignSelecter(_battleBasic);

		// Mode and play data are set before StartBattle. The scene itself loads only later, after
		// any story talk, in LoadBattleViewScene.
		BattlePlayManager.StartBattle();

		// Enter Battle Tracking
		if (_battleBasic._seasonType == (int)CampaignModeSeasonType.CMST_SEASON_1)
		{
			// Entry tracking is sent only for season 1 battles.
			AppsflyerTrackingManager.OnTrackEvent(TrackingEventType.TT_CAMPAIGN_ENTER, _battleBasic._index, 0.0f);
		}

		// check Campaign Start Story
		CheckCampaignStartStoryTalk(_battleBasic);
	}

	//--------------------------------------------------------------------------------
	// StartMode Conversation and transition to battle scene.
	//--------------------------------------------------------------------------------
	void CheckCampaignStartStoryTalk(CampaignModeBattleBasic _battleBasic)
	{
		// check storydata
		_storyBasic = StoryData.GetCampaignStoryByLargeStory(_battleBasic);

		// story not exist
		if (_storyBasic == null)
		{
			// With no story, a story stage other than this battle, or a talk already cleared, the
			// talk is skipped and loading goes straight to OnEndTalk.
			OnEndTalk();
			return;
		}

		// story is past
		if (_battleBasic._index != UserCampaignManager.GetCampaignStoryStage(_battleBasic._seasonType))
		{
			OnEndTalk();
			return;
		}

		// story is already Comnplete
		if (UserCampaignManager.IsLargeTalkClear(_battleBasic._seasonType, _storyBasic._startTalkStartCode) == true)
		{
			OnEndTalk();
			return;
		}
		else
		{
			// Marks the talk cleared before it is shown, so entering the same battle again skips
			// it.
			UserCampaignManager.AddLargeTalkClear(_battleBasic._seasonType, _storyBasic._startTalkStartCode, true, false);
		}

		// The talk window opens only once the fade completes.
		BlackScene.instance.SetFadeIn(OnCompleteFadeIn);
	}

	//-------------------------------------------------------------------------------- OnCompleteFadeIn
	void OnCompleteFadeIn()
	{
		if (_storyBasic != null)
		{
			_objectLargeTalkWindow.SetActive(true);
			// The window receives this object and the name OnEndTalk to call back when the talk
			// ends.
			_objectLargeTalkWindow.SendMessage("SetTalkValue",
			                                   new LargeTalkValue(_storyBasic.GetStartTalkList(),
			                                                      this.gameObject, "OnEndTalk", false, false));
		}
		else
		{
			OnEndTalk();
		}
	}

	//--------------------------------------------------------------------------------
	// Prepare To Load Battle.
	//--------------------------------------------------------------------------------
	void OnEndTalk()
	{
		// Every route into the battle passes through this fade before the scene loads.
		BlackScene.instance.SetFadeIn(LoadBattleViewScene); 
	}

	//--------------------------------------------------------------------------------
	// Load To BattleViewScene.
	//--------------------------------------------------------------------------------
	void LoadBattleViewScene()
	{
		GameUtil.Log(" LoadBattleViewScene LevelType.LT_BATTLE_VIEW ");
		// The map path comes from the background map index stored in StageBattleReady.
		LoadingManager.LoadLevelAsync(LoadingManager.LevelType.LT_BATTLE_VIEW, BackgroundMapData.GetUiMapPath(BattlePlayManager.GetBackgroundMapIndex()));
	}
}
