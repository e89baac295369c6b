/*
 * Fills one required-character slot. It creates a simple character icon on first use and fills it
 * from the character's unique code. The icon is disabled when the character is missing from the
 * inventory or from the current deck. The info click opens a simple character window built at the
 * character's max level.
 */
using UnityEngine;

public class CampaignSpinoffMustCharItem : MonoBehaviour 
{
	public GameObject _objectInfo;

	public Vector3 _iconScale;
	
	GameObject _objectCharIcon;

	CharBasic _charBasic;
	void SetMustCharItem( int _charCode )
	{
		_objectInfo.SetActive( false);

		// The icon is created once and reused for every later code that this slot receives.
		if( _objectCharIcon == null )
		{
			_objectCharIcon = Instantiate( Resources.Load( "Prefabs/Icon/CharSimpleIcon" ) as GameObject, Vector3.zero, Quaternion.identity);
			Transform _transform = _objectCharIcon.transform;
			_transform.parent = transform;
			_transform.localScale = _iconScale;
			_transform.localPosition = Vector3.zero;
			_objectCharIcon.SendMessage("OnColliderEnabled", false);
			_objectCharIcon.SendMessage("DisableLevel" );
		}

		// An unknown code leaves _charBasic null, which makes both check methods and OnClickInfo
		// do nothing.
		_charBasic = CharInfoData.GetCharBasicByUniqueCode( _charCode );

		if( _charBasic != null )
		{
			_objectInfo.SetActive( true);
			_objectCharIcon.SetActive( true);
			_objectCharIcon.SendMessage( "SetStar", _charBasic );
			_objectCharIcon.SendMessage( "SetCharPath", _charBasic.GetCharDesignBasic(0)._uiIconImageName );
			_objectCharIcon.SendMessage( "SetCharType", _charBasic._type );
		}
		else
		{
			_objectCharIcon.SetActive( false);
			GameUtil.Log( "_charBasic is null Code : " + _charCode );
		}
	}

	// 인벤 체크.
	void CheckMustCharItemByInven()
	{
		if( _charBasic == null)
		{
			return;
		}

		// The icon is disabled when the inventory has no entry for the character's unique code.
		_objectCharIcon.SendMessage("SetDisable", CharInvenManager.GetCharInvenByUniqueCode(_charBasic.GetUniqueCode()) == null );
	}

	//해당 전장에 배치된 캐릭터 체크
	void CheckMustCharItemByBattlePlayData()
	{
		if( _charBasic == null)
		{
			return;
		}

		// The icon is disabled when the owner's deck does not already hold this code; -1 is passed
		// as the first argument.
		_objectCharIcon.SendMessage("SetDisable", BattlePlayManager.GetOwnerPlayData().IsDeckAlreadyCharCode(-1, _charBasic.GetUniqueCode()) == false );
	}

	public void OnClickInfo()
	{
		if( _charBasic != null && FindObjectManager.instance != null )
		{
			// The character data is built at the character's max growth level, with 0 as the third
			// argument.
			BattleCharData _battleCharData = new BattleCharData( GameUtil.ConvertSimpleByCharCode( _charBasic._code, (byte)_charBasic._growthInfo._maxLevel, 0 ));
			FindObjectManager.instance.SetSimpleCharWindowByCharData( _battleCharData );
		}
	}
}
