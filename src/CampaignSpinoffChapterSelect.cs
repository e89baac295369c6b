/*
 * Drives the spinoff chapter select screen. On enable it clears the new-menu flag, refreshes the
 * buff button and plays the mode's music. After 0.3 seconds it shows the interface, focuses the
 * chapter list, fills the season title and fades the black screen out. Chapter clicks arrive
 * through OnSelectChapter, which opens the modal on that chapter and chooses a stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CampaignSpinoffChapterSelect : MonoBehaviour {
	
	// 오브젝트.	
	public GameObject _objectInterface;
	public GameObject _objectStageStarter;

	public GameObject _campaignModal;
	public GameObject _objectChapterList;
	
	public GameObject _objectBuffButton;

	public GameObject _objectLargeTalkWindow;

	public GameObject _objectSeasonTitleText;

	CampaignSpinoffChapterBasic _chapterBasic;
	CampaignSpinoffBattleBasic _battleBasic;

	void OnEnable()
	{
		if (IssueManager.IsNewOpenMenu(LobbyButtonType.LBT_CAMPAIGN_SPINOFF))
		{
			IssueManager.SetNewOpenState(LobbyButtonType.LBT_CAMPAIGN_SPINOFF, 0);
		}
		// Running coroutines are stopped first, so a quick re-enable does not run the delayed
		// setup twice.
		StopAllCoroutines();
		UpdateBuff();
		StartCoroutine("EnableEvent");
		GameUtil.PlayAudio(SoundType.ST_BGM, SoundExtendData.Data._modeCampaignSpinoff);
	}

	void OnDisable()
	{
		// While IsNotChangeLevel() is true, the interface, the modal and the music are all left as
		// they are.
		if( LoadingManager.IsNotChangeLevel() ) return;

		StopAllCoroutines();
		_objectInterface.SetActive( false);
		_campaignModal.SetActive(false);

		if( LoadingManager.IsNotChangeLevel() == false )
		{
			GameUtil.PlayAudio(SoundType.ST_BGM, SoundExtendData.Data._mainLobby);
		}
	}

	IEnumerator EnableEvent()
	{
		yield return new WaitForSeconds( 0.3f);

		_objectInterface.SetActive(true);
		// FocusNextChapter waits one frame before it reads the last played chapter.
		StartCoroutine("FocusNextChapter");

		string _title = LocalTextData.GetLocalText(6893);

		// LocalText : 현재 선택된 구역의 시즌인 xxx
		// xxx -> 시즌 이름
		_title = _title.Replace("@", LocalTextData.GetLocalText(6903));
		_title = _title.Replace("#", CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList().GetSeasonTitleText() ); 
		
		_objectSeasonTitleText.SendMessage("SetText", _title);

		// This is called again here; the button's UpdateBuff message is sent only when the button
		// is active in the hierarchy.
		UpdateBuff();

		BlackScene.instance.SetFadeOut( null, 0.3f);
	}

	// 마지막 플레이한 챕터 다음 뷰.
	IEnumerator FocusNextChapter()
	{
		yield return null;

		int _lastChapterIndex = UserCampaignSpinoffManager.GetLastPlayChapterByClient();
		CampaignSpinoffChapterBasic _basic = CampaignSpinoffModeData.GetChapterBasicbyIndex(_lastChapterIndex);

		// When the last played chapter is not found, focus falls back to chapter 1.
		if( _basic == null)
		{	
			GameUtil.Log("FocusNextChapter CampaignSpinoffChapterBasic is null" + _lastChapterIndex);
			_lastChapterIndex = 1;
		}
		else
		{
			// In the next-chapter event state, focus moves one chapter on, so last played 3 gives
			// 4; the chapter list ignores an index beyond its count.
			if( UserCampaignManager.GetCampaignModeState() == CampaignModeState.CMS_NEXTCHAPTEREVENT)
			{	
				_lastChapterIndex = _basic._index + 1;
			}
			else
			{
				_lastChapterIndex = _basic._index;
			}
		}

		_objectChapterList.SendMessage("SetFocusChapterByChapterIndex", _lastChapterIndex);
	}

	void OnSelectChapter( CampaignSpinoffLobbyData _data)
	{
		_chapterBasic = _data.GetCampaignChapterBasic();
		_battleBasic = _data.GetCampaignBattleBasic();
		
		_campaignModal.SetActive(true);
		_campaignModal.SendMessage("SetCampaignSpinoffChapter", _chapterBasic);

		// The chapter list's OnItemClick always passes a null battle, so that path lets the modal
		// choose the stage automatically.
		if( _battleBasic == null)
		{
			_campaignModal.SendMessage("StageAutoSelect");
		}
		else
		{
			_campaignModal.SendMessage("SetTargetStageByBasic", _data.GetCampaignBattleBasic());
		}
	}
	
	void SendMessageBox(MessageBoxData _data)
	{
		if(FindObjectManager.instance)
		{		
			FindObjectManager.instance.SetMessageBox(_data);
		}
	}

	void UpdateBuff()
	{
		int _count = EventDateManager.GetTotalBuffCount();

		if( _count > 0)
		{
			_objectBuffButton.SetActive(true);

			// SetActive(true) leaves the button inactive in the hierarchy when a parent is
			// inactive, so the message is sent only when it is actually active.
			if( _objectBuffButton.activeInHierarchy)
			{
				_objectBuffButton.SendMessage("UpdateBuff");
			}
		}
		else
		{
			_objectBuffButton.SetActive(false);
		}
	}
}
