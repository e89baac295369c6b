/*
 * Shows an equipment item's icon, name, power grade and stats in a closable tooltip.
 * SetEquipTooltip creates the icon on first use through CreateIconObject and reuses it afterwards.
 * It then passes the equipment data by SendMessage to the icon and to the stat object. While
 * enabled the window is registered with BackButtonManager; OnClose deactivates it, which triggers
 * OnDisable and the matching unregister.
 */
using UnityEngine;

//==============================================================================
//
// ### EquipmentTooltip
//
//==============================================================================
// ### Description ###
//
// 장비 정보 툴팁.
//------------------------------------------------------------------------------//

public class EquipmentTooltip : MonoBehaviour 
{
	///--------------------------------------------------------------------------//
	// # 주요 변수.
	///--------------------------------------------------------------------------//
	// # inspector 노출.
	///--------------------------------------------------------------------------//
	// # transform.
	public Transform _transformIconParent;

	// # object.
	public GameObject _objectTilteSort;
	public GameObject _objectStat;

	// # label
	public UILabel _labelEquipName;
	public UILabel _labelEquipLevel;

	///--------------------------------------------------------------------------//
	// # 순수 내부 속성.
	///--------------------------------------------------------------------------//
	// # game object.
	private GameObject _objectEquipmentIcon;

	///--------------------------------------------------------------------------//
	// # 함수.
	///--------------------------------------------------------------------------//
	// # 장비 아이콘 생성. 
	private void CreateIconObject()
	{
		// The icon is built once per tooltip and reused on later calls.
		if(_objectEquipmentIcon == null)
		{
			_objectEquipmentIcon = Instantiate(Resources.Load("Prefabs/Icon/EquipIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
			
			Transform tempTransform = _objectEquipmentIcon.transform;
			// Assigning parent keeps the world transform, so local position and scale are reset
			// afterwards.
			tempTransform.parent = _transformIconParent;
			tempTransform.localPosition = Vector3.zero;
			tempTransform.localScale = Vector3.one;

			_objectEquipmentIcon.SendMessage("OnColliderEnabled", false);
		}
	}
	
	// # 장비 툴팁 세팅.
	private void SetEquipTooltip(EquipmentTooltipData _data)
	{
		// Guarantees the icon exists before the messages below are sent to it.
		CreateIconObject();
	
		EquipmentBasic tempBasic = _data._basic;

		_objectEquipmentIcon.SetActive(true);
		_objectEquipmentIcon.SendMessage("SetEquipmentBasic", tempBasic);
		// 등급 정보 표시 off.
		_objectEquipmentIcon.SendMessage("DisableEquipmentGrade");

		_labelEquipName.text = tempBasic._mainBasic._name;
		// A power grade of 5 shows as "+5".
		_labelEquipLevel.text = string.Format("+{0}", tempBasic._subBasic._powerGrade);

		// Sort is sent only after both labels hold their new text.
		_objectTilteSort.SendMessage("Sort");
		_objectStat.SendMessage("SetEquipmentBasic", tempBasic);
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
