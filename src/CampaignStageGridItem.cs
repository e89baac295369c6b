using UnityEngine;

/// <summary>
/// Holds a stage button's state together with its level limit.
/// </summary>
public class StageItemButtonInfo
{
	public StageButtonValue _stageVale;
	public int _limitLevel;

	public StageItemButtonInfo(StageButtonValue _state, int _levelLimit)
	{
		_stageVale = _state;
		_limitLevel = _levelLimit;
	}
}

//================================================================================
// CampaignMode StageItem Button.
//================================================================================
public class CampaignStageGridItem : MonoBehaviour
{
	public GameObject _objectCharacter;		// boss Character Image
	public GameObject _objectStageTitle;	// content number of stages
	public GameObject _objectNext;			// next stage
	public GameObject _objectChance;		// Random Effect
	public GameObject _objectFirstReward;	// Gift
	public GameObject _objectLock;			// stage lock
	public GameObject _objectBackground;	// stage background image

	public Color _disableColor;				// disabled color
	public Color[] _colorStageLevel;		// Color of each stage level Lock image
	public string[] _spriteStageLevelBackgroundName;	// Individual Stage level background name

	public Vector3 _rewardScale;			// scale of first battle completion reward
	public Vector3 _rewardScaleHalf;		// Scale of first battle completion reward The scale of the half size
	public Vector3 _rewardPos;				// First Battle clear reward position
	public Vector3 _rewardPosHalf;			// First battle clear compensation Location of the half size

	private Transform _trasformFirstReward;	// GameObject Transform of First Battle Completion Item

	private int _itemIndex = -1;					// Stage Index
	private GameObject _eventTrigger;				// Events object to transmit
	private CampaignModeBattleBasic _basic;			// Battle Basic's Value

	//--------------------------------------------------------------------------------
	// Use chapter registration case etc.
	//--------------------------------------------------------------------------------
	void SetEventTrigger(GameObject _object)
	{
		_eventTrigger = _object;
	}

	//--------------------------------------------------------------------------------
	// Plug in the parent.
	//--------------------------------------------------------------------------------
	void SetChildParent(GameObject _object)
	{
		// The reward positions are recomputed from this item's own position because the reward
		// object is moved under another parent on the next line and loses this item's offset.
		Vector3 oriPos = this.transform.localPosition;

		_rewardPos = new Vector3( 
		                         oriPos.x, 
		                         ( oriPos.y + _rewardPos.y ) * this.transform.localScale.y, 
		                         _rewardPos.z + oriPos.z );
		
		_rewardPosHalf = new Vector3( 
		                         oriPos.x, 
		                         ( oriPos.y + _rewardPosHalf.y ) * this.transform.localScale.y, 
		                         _rewardPosHalf.z + oriPos.z );

		// Reparenting lets the reward draw outside this item; SetChildParent must run once, since
		// each call adds the offset again.
		_objectFirstReward.transform.parent = _object.transform;
	}

	//--------------------------------------------------------------------------------
	// Set item index.
	//--------------------------------------------------------------------------------
	void SetItemIndex(int _index)
	{
		_itemIndex = _index;
	}

	//--------------------------------------------------------------------------------
	// Create Stage Item Infomation.
	//--------------------------------------------------------------------------------
	void CreateStageItemInfo(CampaignModeBattleBasic _battleBasic)
	{
		_basic = _battleBasic;

		// star update
		int starCount = UserCampaignManager.GetStageClearStar(_basic._seasonType, (int)UserCampaignManager.GetSelectChapterLevel(_basic._seasonType), _basic._index);
		_objectStageTitle.SendMessage("SetStar", starCount);

		// character update
		if (_basic.IsBossStage() == true)
		{
			_objectStageTitle.SendMessage("SetBossTitle");

			CharBasic _charBasic = CharInfoData.GetCharBasicByCode(_basic._enemyCode);
			if (_charBasic == null)
			{
				GameUtil.Log("CampaignStageGridItem : CreateStageItemInfo : _charBasic is null XML setting Error? EnemyCode : " + _basic._enemyCode);
			}
			else
			{
				_objectCharacter.SetActive(true);
				_objectCharacter.SendMessage("ChangeSpriteByPath",_charBasic.GetCharDesignBasic(0)._uiCardImageName);
			}
		}
		else
		{
			_objectCharacter.SetActive(false);
			// _itemIndex is zero-based, so the first stage of chapter 2 is shown as "2-1".
			string titleText = string.Format("{0}-{1}", _basic._chapterIndex, _itemIndex + 1);
			_objectStageTitle.SendMessage("SetStageTitle", titleText);
		}

		// Random Item Set false
		_objectChance.SetActive(false);
		_objectFirstReward.SetActive(false);

		// set chance Item
		if (string.IsNullOrEmpty(_basic.GetChancePath(UserCampaignManager.GetSelectChapterLevel(_basic._seasonType))))
		{}
		else
		{
			RandomBoxBasic _random = RandomBoxData.GetRandomBoxBasic(_basic.GetResultWinRandomBoxCode(UserCampaignManager.GetSelectChapterLevel(_basic._seasonType)));

			if (_random != null)
			{
				_objectChance.SetActive(true);
				_objectChance.SendMessage("ChangeSpriteByPath", _random._imageObjectExtend);
			}
		}

		// set FirstWin Item
		if (_basic._index >= UserCampaignManager.GetStageNumber(_basic._seasonType, (int)UserCampaignManager.GetSelectChapterLevel(_basic._seasonType)) )
		{
			RandomBoxBasic _random = RandomBoxData.GetRandomBoxBasic(_basic.GetFirstWinRandomBoxCode(UserCampaignManager.GetSelectChapterLevel(_basic._seasonType)));
			
			if (_random != null)
			{
				_objectFirstReward.SetActive(true);
				_objectFirstReward.SendMessage("ChangeSpriteByPath", _random._imageObjectExtend);

				_trasformFirstReward = _objectFirstReward.transform;
				
				// The first battle clear reward setting whether or summary.
				if (_basic.GetFirstWinRewardLarge(UserCampaignManager.GetSelectChapterLevel(_basic._seasonType)))
				{
					_trasformFirstReward.localScale = _rewardScale;
					_trasformFirstReward.localPosition = _rewardPos;
				}
				else
				{
					_trasformFirstReward.localScale = _rewardScaleHalf;
					_trasformFirstReward.localPosition = _rewardPosHalf;
				}
			}
		}

		// Both the background name array and _colorStageLevel are indexed by the level value, so
		// they need one entry per level.
		_objectBackground.SendMessage("ChangeSpriteByPath", _spriteStageLevelBackgroundName[(int)UserCampaignManager.GetSelectChapterLevel(_basic._seasonType)]);
	}

	//--------------------------------------------------------------------------------
	// Set the status of the stage button.
	//--------------------------------------------------------------------------------
	void SetStageItem(StageItemButtonInfo _stateInfo)
	{
		// clear all
		_objectLock.SetActive(false);
		_objectNext.SetActive(false);

		if(_stateInfo._stageVale == StageButtonValue.SSV_OPEN)
		{
			// Only the next stage to play gets the "next" marker; other open stages just get a
			// white background.
			if (_basic._index == UserCampaignManager.GetStageNumber(_basic._seasonType, (int)UserCampaignManager.GetSelectChapterLevel(_basic._seasonType)))
			{
				_objectNext.SetActive(true);

				//------------------------------------------
				// color of each stage level.
				//------------------------------------------
				_objectNext.SendMessage("SetSpriteColor", _colorStageLevel[(int)UserCampaignManager.GetSelectChapterLevel(_basic._seasonType)]);
			}

			_objectBackground.SendMessage("SetSpriteColor", Color.white);
		}
		else if (_stateInfo._stageVale == StageButtonValue.SSV_CLEAR_LIMIT)
		{
			_objectLock.SetActive(true);
			_objectLock.SendMessage("SetSpriteColor", _disableColor);
			_objectBackground.SendMessage("SetSpriteColor", _disableColor);
		}
	}

	//--------------------------------------------------------------------------------
	// 스테이지 버튼 클릭.
	//--------------------------------------------------------------------------------
	public void OnClickStage()
	{
		// 이벤트객체에게 메시지 보냄
		_eventTrigger.SendMessage("OnStageSelectGridItem", _basic);
	}

}
