/*
 * Shows a consumable's icon and help text, growing the background to fit the text. Awake creates
 * the icon once, hidden and parented to the tooltip. SetResourceTooltip reveals the icon, passes
 * it the data by SendMessage and sets the text, so Awake must run before it. BackButtonManager
 * tracks the window while it is enabled, and OnClose deactivates it.
 */
using UnityEngine;

//==============================================================================
//
// ### ResourceTooltip
//
//==============================================================================
// ### Description ###
//
// 소모품 툴팁.
//------------------------------------------------------------------------------//
public class ResourceTooltip : MonoBehaviour 
{
	///--------------------------------------------------------------------------//
	// # 주요 변수.
	///--------------------------------------------------------------------------//
	// # inspector 노출.
	///--------------------------------------------------------------------------//
	// # game object.
	private GameObject _objectIcon;

	// # ui badge.
	public UISprite _spriteBackground;

	// # label.
	public UILabel _labelResourceInfo;

	/// <summary>
	/// Padding added to the label height when sizing the background.
	/// </summary>
	public int _addHeigt;
	public int _defalutHeight;

	public Vector3[] _showPosition;

	/// <summary>
	/// Scale and position are applied to the icon once in Awake; later changes do not move the
	/// existing icon.
	/// </summary>
	public Vector3 _iconScale = new Vector3(0.8f, 0.8f, 1.0f);
	public Vector3 _iconPos = new Vector3(-195.0f, 0.0f, 0.0f);

	///--------------------------------------------------------------------------//
	// # unity
	///--------------------------------------------------------------------------//
	// # awake.
	private void Awake()
	{
		Transform tempTransform = null;

		_objectIcon = Instantiate(Resources.Load("Prefabs/Icon/ItemIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
		tempTransform = _objectIcon.transform;
		tempTransform.parent = transform;
		tempTransform.localScale = _iconScale;
		tempTransform.localPosition = _iconPos;
		
		_objectIcon.SendMessage("OnColliderEnabled", false);
		// Kept hidden until SetResourceTooltip supplies data.
		_objectIcon.SetActive(false);
    }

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
	// # 함수.
	///--------------------------------------------------------------------------//
	// # 소모품 툴팁 세팅.
	private void SetResourceTooltip(ResourcesBasic _resourceBasic)
	{
		// 아이콘 활성화.
		_objectIcon.SetActive(true);
		_objectIcon.SendMessage("SetResourcesInvenBasic", _resourceBasic);
		
		_labelResourceInfo.text = _resourceBasic._tooltipHelp;
		_labelResourceInfo.UpdateNGUIText();
		
		// With a default of 100 and an added 40, a 30-high label keeps 100, while a 90-high label
		// gives 130.
		_spriteBackground.height = Mathf.Max(_defalutHeight, _addHeigt + _labelResourceInfo.height);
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
