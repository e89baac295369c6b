/*
 * Shows one stage button in the spinoff strip. The list sends SetEventTrigger and SetChildParent
 * once after creating it, then SetItemIndex, CreateStageItemInfo and SetStageItem for each chapter
 * shown. SetStageItem reads _basic, so CreateStageItemInfo must run first. The button shows a
 * star, a boss portrait or stage number, an optional first-clear reward box, and lock or next
 * markers. Clicks are sent back to the trigger along with the button's battle.
 */
using UnityEngine;

public class CampaignSpinoffStageGridItem : MonoBehaviour 
{
	public GameObject _objectCharacter;
	public GameObject _objectStageTitle;
	public GameObject _objectNext;
	public GameObject _objectFirstReward;
	public GameObject _objectLock;
	
	public GameObject _objectBackground;

	public Color _disableColor;
	public Color _colorStageLevel;
	public string _spriteStageLevelBackgroundName;

	public Vector3 _rewardScale;
	public Vector3 _rewardScaleHalf;
	public Vector3 _rewardPos;
	public Vector3 _rewardPosHalf;

	
	private Transform _trasformFirstReward;

	private GameObject _eventTrigger;

	private CampaignSpinoffBattleBasic _basic;
	
	private int _itemIndex = -1;

	void SetEventTrigger(GameObject _object)
	{
		_eventTrigger = _object;
	}

	void SetChildParent(GameObject _object)
	{			
		Vector3 _parentPos = this.transform.localPosition;			
		// Positions are converted once: x comes from the button, y is the sum scaled by the
		// button's y scale, and z is summed. For a button at y 20 with scale 0.8 and a reward y of
		// 50, the result is (20 + 50) × 0.8 = 56. A second call would add the offsets again.
		this._rewardPos = new Vector3(_parentPos.x, (_parentPos.y + this._rewardPos.y) * this.transform.localScale.y, this._rewardPos.z + _parentPos.z );
		this._rewardPosHalf = new Vector3(_parentPos.x, (_parentPos.y + this._rewardPosHalf.y) * this.transform.localScale.y, this._rewardPosHalf.z + _parentPos.z );
		// The reward object now lives under the given parent, and the positions computed above are
		// where it is placed there.
		this._objectFirstReward.transform.parent = _object.transform;
	}
	
	void SetItemIndex(int _index)
	{
		_itemIndex = _index;
	}

	void CreateStageItemInfo(CampaignSpinoffBattleBasic _battleBasic)
	{
		_basic = _battleBasic;
		
		int _clearStageNumber = UserCampaignSpinoffManager.GetChapterNumber(_basic._chapterIndex);
		
		int _star = 0;
		
		// Only stages strictly below the cleared number get a star: with a cleared number of 3,
		// stages 1 and 2 are starred.
		if( _basic._stageNumber < _clearStageNumber) 
		{
			_star = 1;
		}

		_objectStageTitle.SendMessage("SetStar", _star);
		
		if( _basic.IsBossStage() == true )
		{	
			_objectStageTitle.SendMessage("SetBossTitle");
			
			CharBasic _charBasic = CharInfoData.GetCharBasicByCode( _basic._enemyCode );
			
			if( _charBasic == null)
			{
				GameUtil.Log("CampaignStageGridItem : CreateStageItemInfo : _charBasic is null XML setting Error? EnemyCode : " + _basic._enemyCode);
			}
			else
			{
				_objectCharacter.SetActive(true);
				_objectCharacter.SendMessage("ChangeSpriteByPath", _charBasic.GetCharDesignBasic(0)._uiCardImageName);
			}
		}
		else
		{
			_objectCharacter.SetActive(false);			
			_objectStageTitle.SendMessage("SetStageTitle", _basic._stageNumber.ToString());		
		}

		_objectFirstReward.SetActive(false);
		
		// Stages at or above the cleared number, which are not yet cleared, show their first-win
		// box when its data exists.
		if( _basic._stageNumber >= _clearStageNumber)
		{
			RandomBoxBasic _boxInfo = RandomBoxData.GetRandomBoxBasic( _basic.GetFirstWinRandomBoxCode());
			
			if( _boxInfo != null)
			{
				_objectFirstReward.SetActive(true);
				_objectFirstReward.SendMessage("ChangeSpriteByPath", _boxInfo._imageObjectExtend);
				_trasformFirstReward = _objectFirstReward.transform;

				// A large reward uses the full scale and position; otherwise it uses the half
				// ones.
				if( _basic.GetFirstWinRewardLarge())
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
		
		_objectBackground.SendMessage("ChangeSpriteByPath", _spriteStageLevelBackgroundName);		
	}

	void SetStageItem(StageButtonValue _state)
	{
		_objectLock.SetActive(false);		
		_objectNext.SetActive(false);
		
		if( _state == StageButtonValue.SSV_OPEN)
		{	
			// The stage whose number equals the cleared number gets the next marker, tinted with
			// the stage-level colour.
			if( _basic._stageNumber == UserCampaignSpinoffManager.GetChapterNumber(_basic._chapterIndex))
			{
				_objectNext.SetActive(true);
				_objectNext.SendMessage("SetSpriteColor", _colorStageLevel);
			}

			_objectBackground.SendMessage("SetSpriteColor", Color.white);			
		}
		else if( _state == StageButtonValue.SSV_CLEAR_LIMIT)
		{
			_objectLock.SetActive(true);	
			_objectLock.SendMessage("SetSpriteColor", _disableColor);
			_objectBackground.SendMessage("SetSpriteColor", _disableColor);
		}
	}

	public void OnClickStage()
	{
		// The click goes to the object set by SetEventTrigger, along with the battle from
		// CreateStageItemInfo.
		_eventTrigger.SendMessage("OnStageSelectGridItem", _basic);
		return;
	}
}
