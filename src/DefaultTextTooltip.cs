using UnityEngine;

//==============================================================================
//
// ### DefaultTextTooltip
//
//==============================================================================
// ### Description ###
//
// default text 정보 툴팁.
//------------------------------------------------------------------------------//

public class DefaultTextTooltip : MonoBehaviour 
{
	///--------------------------------------------------------------------------//
	// # 함수.
	///--------------------------------------------------------------------------//
	// # onenable.
	private void OnEnable()
	{
		// back key 매니저. 윈도우 열려있다.
		BackButtonManager.OpenWindow(gameObject);
	}

	// # ondisable.
	private void OnDisable()
	{
		// back key 매니저. 윈도우 닫혀있다.
		BackButtonManager.CloseWindow(gameObject);
	}

	///--------------------------------------------------------------------------//
	// # 닫기.
	public void OnClickClose()
	{
		// Deactivating triggers OnDisable, which unregisters this window from BackButtonManager.
		gameObject.SetActive(false);
	}
	// # 닫기 message.
	private void OnClose()
	{
		// Being private, this is only reached by message; it shares the button's close path.
		OnClickClose();
	}
}
