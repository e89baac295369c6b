/*
 * Reward list popup that fills its info text once in Awake from a localized text, registers with
 * BackButtonManager while enabled, and closes by deactivating itself. SetData only forwards
 * Initialize to the item list object.
 */
using UnityEngine;

public class ArenaRewardListWindow : MonoBehaviour
{
	//====================================================================================
	//										Variable
	//====================================================================================
	public GameObject _objectItemList;
	public GameObject _objectInfoText;

	public void OnClickClose () 
	{ 
		this.OnClose(); 
	} 
	
	void Awake()
    {
		_objectInfoText.SendMessage("SetText", LocalTextData.GetLocalText(1846));	
	}
	
	void OnEnable() {
		BackButtonManager.OpenWindow(gameObject);
	}

	void OnDisable() 
	{
		BackButtonManager.CloseWindow(gameObject);
	}

	void OnClose()
    {
		gameObject.SetActive(false);
	}

	void SetData()
    {
		_objectItemList.SendMessage("Initialize");
	}
}
