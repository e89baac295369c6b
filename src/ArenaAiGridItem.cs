/*
 * Renders one row of the PvE arena AI opponent list and forwards its clicks. Awake builds a
 * character icon and a currency icon as children and gives each a distinct unique index, so taps
 * on them arrive in OnSelectTrigger and can be told apart. The list sends SetEventTrigger once and
 * SetArenaAiItemData each time the row is reused. That call fills the name, rating, tier and honor
 * reward, then shows either a battle button or a caution, depending on the player's top rating.
 * Battle clicks go to the event trigger as OnSelectAiBattle, and icon taps open a character card
 * or a currency viewer.
 */
using UnityEngine;

public class ArenaAiGridItem : MonoBehaviour
{
	public UILabel _labelAiName;
	public UILabel _labelTierName;	
	public UILabel _labelRaiting;	
	
	public GameObject _objectTierIcon;
	
	public GameObject _tierSort;
	public GameObject _objectButton;
	
	public GameObject _objectCoution;
		
	GameObject _objectCharIcon;
	GameObject _objectCurrencyIcon;
	
	GameObject _objectEventTrigger;
	
	ArenaAiItemData _arenaAiData;
	
	ArenaBattleTierBasic _tierBasic = null;
	
	GameObject _objectCharSimpleWindow; // Use Reference
	
	float _rewardHonorValue = 0.0f;
	void Awake () 
	{
		// A scale of 0.7 and a local x of -265 place the character icon at the row's left; the
		// currency icon below sits at x 100.
		_objectCharIcon = Instantiate(Resources.Load("Prefabs/Icon/CharIcon", typeof (GameObject))	as GameObject, Vector3.zero, Quaternion.identity);
		
		Transform _transform = _objectCharIcon.transform;
		_transform.parent = transform;
		_transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
		_transform.localPosition = new Vector3(-265, 0, 0);
		
		_objectCurrencyIcon = Instantiate(Resources.Load("Prefabs/Icon/CurrencyIcon", typeof (GameObject))	as GameObject, Vector3.zero, Quaternion.identity);
		
		_transform = _objectCurrencyIcon.transform;
		_transform.parent = transform;
		_transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
		_transform.localPosition = new Vector3(100, 0, 0);
		
		// DisableLevel hides the level on the character icon. SetEventTrigger makes both icons
		// report taps to this row, carrying the index set just below.
		_objectCharIcon.SendMessage("DisableLevel");
		_objectCharIcon.SendMessage("SetEventTrigger", gameObject);
		
		_objectCurrencyIcon.SendMessage("SetEventTrigger", gameObject);
		
		_objectCharIcon.SendMessage("SetUniqueIndex", GameUtil.ParseUInt((uint)ArenaAiGridIconType.AAGT_CHAR_ICON));
		_objectCurrencyIcon.SendMessage("SetUniqueIndex", GameUtil.ParseUInt((uint)ArenaAiGridIconType.AAGT_CURRENCY_ICON));
	}
	
	void SetEventTrigger(GameObject _object)
	{
		_objectEventTrigger = _object;
	}
	
	/// <summary>
	/// Runs on every reuse of the row, so the tier icon, both icons and the honor reward are
	/// cleared first. Without that, a row reused from a tiered opponent would keep the old tier
	/// icon and reward.
	/// </summary>
	void SetArenaAiItemData(ArenaAiItemData _basic)
	{
		_objectTierIcon.SetActive(false);
		_objectCharIcon.SetActive(false);
		_objectCurrencyIcon.SetActive(false);
		
		_rewardHonorValue = 0.0f;
		
		_arenaAiData = _basic;
	
		ArenaBattleAIBasic aiBasic = _arenaAiData.GetAIBasic();
		
		_labelAiName.text = aiBasic._stageName;
		_labelRaiting.text = string.Format("{0} {1}",LocalTextData.GetLocalText(1406), aiBasic._aiStageRating);

		// no ai base tier point
		int currentTopRating = 0;
		
		_labelTierName.text = string.Empty;	
			
		// The lookup gets 0 as the top rating plus the stage's AI rating. When no tier comes back,
		// the tier name stays empty and no reward icon is shown.
		_tierBasic = ArenaBattleInfoData.GetTierBasicByRating( currentTopRating, aiBasic._aiStageRating);

		if(_tierBasic != null)
		{			
            _objectTierIcon.SetActive(true);
			
			_objectTierIcon.SendMessage("ChangeSpriteByPath", _tierBasic._tierIcon);

			_labelTierName.text = _tierBasic._tierName;
			
			// The reward is the tier's win value times the list-wide mode multiplier, e.g. 20 ×
			// 1.5 = 30. It is cut to int for display, so 30.9 shows as 30.
			_rewardHonorValue = ( _tierBasic._rewardHonorWinValue * ArenaBattleInfoData.GetArenaBattleAIBasicList()._rewardHonorModeValue );
							
		    _objectCurrencyIcon.SetActive(true);
			
		    _objectCurrencyIcon.SendMessage("SetCurrencyIcon", new CurrencyIconData(CURRENCY_TYPE.CT_HONOR, (int)(_rewardHonorValue)));
		    _objectCurrencyIcon.SendMessage("SetEventTrigger", gameObject);
		    _objectCurrencyIcon.SendMessage("SetItemCount", (int)_rewardHonorValue);
		}

		SetLeaderChar();
		
		// Sent after the tier icon and name change, so that object can rearrange them.
		_tierSort.SendMessage("Sort");
		
		// The stage opens once its open rating is at or below the player's top rating: with a top
		// rating of 1200, an open rating of 1200 shows the button and 1201 shows the caution.
		if( aiBasic._stageOpenRating <= ArenaManager.GetArenaTopRating() )
		{
            _objectCoution.SetActive(false);
			_objectButton.SetActive(true);

			// set energyIcon
			_objectButton.SendMessage("ChangeSpriteByPath", ElementResourceData.GetElementResourceIconPath((int)CURRENCY_TYPE.CT_ARENA_ENERGY, 0));
			// The energy cost is shown negated, e.g. a cost of 5 reads -5.
			_objectButton.SendMessage("SetText", (-ArenaBattleInfoData.Info._arenaEnergyPoint).ToString());
		    _objectButton.SendMessage("Sort");
		}
		else
		{
			_objectButton.SetActive(false);
			_objectCoution.SetActive(true);
			
			string string_limit = LocalTextData.GetLocalText(1659);
			
			// Every @ in the localized text becomes the required open rating.
			string_limit = string_limit.Replace("@", aiBasic._stageOpenRating.ToString());

			_objectCoution.SendMessage("SetText", string_limit);
		}
	}
	
	/// <summary>
	/// Shows the leader's stars, portrait and type. The icon stays hidden when the leader has no
	/// CharBasic.
	/// </summary>
	void SetLeaderChar()
	{
		CharBasic _basic = _arenaAiData.GetLeaderBattleData().GetCharBasic();

        if(_basic != null)
		{
			_objectCharIcon.SetActive(true);
			
			_objectCharIcon.SendMessage("SetStar", _basic);
			_objectCharIcon.SendMessage("SetCharPath", _basic.GetCharDesignBasic(0)._uiIconImageName);
			_objectCharIcon.SendMessage("SetCharType", _basic._type);
		}
	}
	
	/// <summary>
	/// An existing InventoryMaxCheckManager can stop the battle here when its inventory check
	/// fails; with no manager, the battle goes ahead.
	/// </summary>
	public void OnClickBattle()
	{
		if(_objectEventTrigger != null)
		{
			// 인벤토리 에러
			if(InventoryMaxCheckManager.instance 
				&& InventoryMaxCheckManager.instance.IsOpenAbleByBattleStartInven() == false)
			{
				return;	
			}
				
			_objectEventTrigger.SendMessage("OnSelectAiBattle", _arenaAiData);
		}
	}

	/// <summary>
	/// Caches the shared character card window and retries the lookup on later calls until it
	/// succeeds.
	/// </summary>
	void GetFindObject()
	{
		if( null == _objectCharSimpleWindow && FindObjectManager.instance != null)
		{
			_objectCharSimpleWindow = FindObjectManager.instance.GetObject( "CharCardSimpleWindow" );
		}
	}
	
	/// <summary>
	/// _type is the unique index given to the tapped icon in Awake.
	/// </summary>
	void OnSelectTrigger(uint _type)
	{
		switch( (ArenaAiGridIconType)_type )
		{
		case ArenaAiGridIconType.AAGT_CHAR_ICON:
			if( _arenaAiData.GetLeaderBattleData().GetCharBasic() != null )
			{
				SimpleBattleData _simpleBattleData = _arenaAiData.GetLeaderBattleData();
				
				GetFindObject();
	
				if(null != _objectCharSimpleWindow)
				{
					_objectCharSimpleWindow.SetActive(true); 					
	 				// The card data takes the leader's code, level, skill level, both slots and
	 				// costume, with 0 as the sixth value.
	 				_objectCharSimpleWindow.SendMessage("SetCharacterSimpleData", new BattleCharData(_simpleBattleData._code, _simpleBattleData._level, _simpleBattleData._skillLevel, _simpleBattleData._slot1, _simpleBattleData._slot2, 0, _simpleBattleData._costumeCode) );
				}
			}
			break;
		case ArenaAiGridIconType.AAGT_CURRENCY_ICON:
			if (FindObjectManager.instance)
			{
	            // Shows the honor currency with the same truncated reward amount the icon
	            // displays.
	            FindObjectManager.instance.SetViewer(new ViewerCardInfo((int)CURRENCY_TYPE.CT_HONOR, 0,
                    (int)_rewardHonorValue));
			}
			break;
		}
	} 
}
