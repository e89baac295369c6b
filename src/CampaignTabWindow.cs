/*
 * Keeps a row of CampaignTabButton objects so that one is selected at a time. Awake gives each
 * active button this object as its parent. A selected button then sends OnSelect here with its
 * level index, and every other active button is reset with UnSelectTab. OnFixedSelect selects a
 * tab by level from outside and goes through the same button path.
 */
using UnityEngine;

//================================================================================
// CampaignMode TabWindow.
//================================================================================
public class CampaignTabWindow : MonoBehaviour
{
	public GameObject _objectModal;						// parent window

	public GameObject[] _objectButtonList;				// tab button list

	public GameObject _objectMessageBox;				// MessageBox object

	//--------------------------------------------------------------------------------
	// Start.
	//--------------------------------------------------------------------------------
	void Awake ()
	{
		foreach (GameObject button in _objectButtonList)
		{
			// Buttons that are inactive at Awake get no parent, so selecting them later reports
			// nothing back here.
			if (button.activeSelf)
			{
				button.SendMessage("SetObjectParent", gameObject);
			}
		}
	}

	//--------------------------------------------------------------------------------
	// If tab button is connected to parent.
	//--------------------------------------------------------------------------------
	void OnFixedSelect(int _index)
	{
		foreach (GameObject button in _objectButtonList)
		{
			if (button.activeSelf)
			{
				CampaignTabButton tabButton = GameUtil.GetSafeComponent<CampaignTabButton>(button);
				if (tabButton == null)
				{
					continue;
				}

				// SelectTab on the matching button disables its collider, sends OnSelect back to
				// this window and forwards the level to its content object.
				if (_index == (int)tabButton._uniqueIndex)
				{
					button.SendMessage("SelectTab");
				}
			}
		}
	}
	
	//--------------------------------------------------------------------------------
	// Tab Button Selected case.
	//--------------------------------------------------------------------------------
	void OnSelect(int _index)
	{
		foreach (GameObject button in _objectButtonList)
		{
			if (button.activeSelf)
			{
				CampaignTabButton tabButton = GameUtil.GetSafeComponent<CampaignTabButton>(button);
				if (tabButton == null)
				{
					continue;
				}

				// The button whose index matches is skipped, so it keeps the selected state it
				// just set.
				if (_index != (int)tabButton._uniqueIndex)
				{
					button.SendMessage("UnSelectTab");
				}
			}
		}
	}

	//--------------------------------------------------------------------------------
	// Closing
	//--------------------------------------------------------------------------------
	public void OnClose()
	{
		if( _objectModal )
		{
			_objectModal.SendMessage("OnClose");
		}
	}

	//--------------------------------------------------------------------------------
	// Message output.
	//--------------------------------------------------------------------------------
	void SendMessageBox(MessageBoxData _data)
	{
		if (_objectMessageBox)
		{
			// The box is activated before SetMessageBox is sent, because SendMessage does not
			// reach inactive objects.
			_objectMessageBox.SetActive(true);
			_objectMessageBox.SendMessage("SetMessageBox",_data);
		}
	}
}
