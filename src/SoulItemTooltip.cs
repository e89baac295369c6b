/*
 * Shows a soul item's icon, name, level, owning character's name and level-based stats.
 * SetSoulItemTooltip creates the icon on first use through CreateIconObject. It then sends the
 * data to the icon and to the stat object and fills the labels. BackButtonManager tracks the
 * window while it is enabled, and OnClose deactivates it.
 */
using UnityEngine;

//==============================================================================
//
// ### SoulItemTooltip
//
//==============================================================================
// ### Description ###
//
// 소울 장비 정보 툴팁.
//------------------------------------------------------------------------------//
public class SoulItemTooltip : MonoBehaviour
{
	///--------------------------------------------------------------------------//
    // # 주요 변수.
    ///--------------------------------------------------------------------------//
	// # inspector 노출.
	///--------------------------------------------------------------------------//
	// # transform.
	public Transform _transformIconParent;

	// # object.
	public GameObject _objectStat;

	// # label
	public UILabel _labelSoulItemName;
	public UILabel _labelSoulItemLevel;
	public UILabel _labelSoulItemCharName;

	///--------------------------------------------------------------------------//
	// # 순수 내부 속성.
	///--------------------------------------------------------------------------//
	// # game object.
	private GameObject _objectSoulItemIcon;

	/// <summary>
	/// Sent to the icon only when the icon is created, so later changes do not reach an existing
	/// icon.
	/// </summary>
	public Vector3 _scaleIconBackground = Vector3.one;
	///--------------------------------------------------------------------------//
	// # 함수.
	///--------------------------------------------------------------------------//
	// # 소울 아이템 아이콘 생성. 
	private void CreateIconObject()
	{
		// Created once per tooltip and reused on later calls.
		if(_objectSoulItemIcon == null)
		{
			_objectSoulItemIcon = Instantiate(Resources.Load("Prefabs/Icon/SoulItemIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
			
			Transform tempTransform = _objectSoulItemIcon.transform;
			tempTransform.parent = _transformIconParent;
			tempTransform.localPosition = Vector3.zero;
			tempTransform.localScale = Vector3.one;

			_objectSoulItemIcon.SendMessage("OnColliderEnabled", false);
			_objectSoulItemIcon.SendMessage("SetBackGoundSacle", _scaleIconBackground);
		}
	}

	// # 정보 세팅.
	private void SetSoulItemTooltip(SoulItemExtendsData _data)
	{
		// Ensures the icon exists before messages are sent to it.
		CreateIconObject();
	
		SoulItemBasic soulItemBasic = _data.GetBasic();
			
		_objectSoulItemIcon.SetActive(true);
		_objectSoulItemIcon.SendMessage("SetSoulItemExtendsData", _data);
		
		_labelSoulItemName.text = soulItemBasic._name;
		// A level of 7 shows local text 1121 followed directly by 7, with no space.
		_labelSoulItemLevel.text = string.Format("{0}{1}", LocalTextData.GetLocalText(1121), _data.GetLevel());
		
		CharBasic charBasic = CharInfoData.GetCharBasicByUniqueCode(soulItemBasic._charUniqueCode);
		// When no character matches, the label keeps whatever text it held before, possibly from a
		// previous item.
		if(charBasic != null)
		{
			_labelSoulItemCharName.text = charBasic._name;
		}
		
		// The stat object gets the growth entry for the item's current level rather than the base
		// item.
		_objectStat.SendMessage("SetSoulItemStatInfo", soulItemBasic.GetGrowthBasicByLevel(_data.GetLevel()));
	}

	///--------------------------------------------------------------------------//
	// # Unity 관련 함수.
	///--------------------------------------------------------------------------//
	// # onenable
	private void OnEnable()
	{
		// back key 매니저. 윈도우 열려있다.
		BackButtonManager.OpenWindow(gameObject);
	}

	// # ondisable	
	private void OnDisable()
	{
		// back key 매니저. 윈도우 닫혀있다.
		BackButtonManager.CloseWindow(gameObject);
	}
	
	///--------------------------------------------------------------------------//
	// # 버튼 클릭.
	///--------------------------------------------------------------------------//
	// # 닫기.
	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
