/*
 * Switches the replay of an arena battle history between auto and manual play and keeps the choice
 * in PlayerPrefs under "_abhct_", so OnEnable restores it each time the object is enabled. In auto
 * mode the controller calls ArenaHistoryBattleManager.NextPlay itself when a deck-setting phase
 * ends; in manual mode it shows a next icon instead, and the manual button then advances play.
 * StartPlayDeckSetting and EndPlayDeckSetting bracket each deck-setting phase.
 */
using UnityEngine;

public class ArenaBattleHistoryController : MonoBehaviour 
{
	public GameObject _objectAutoButton 			= null;
	public GameObject _objectManualButton 			= null;

	public GameObject _objectAutoActiveEffect		= null;
	public GameObject _objectManualNextIcon 		= null;
	public GameObject _objectManualActiveEffect 	= null;

	public GameObject _objectManualButtonText 		= null;

	private ArenaBattleHistoryControllType _controllType;

	private void OnEnable()
	{
		// A missing key reads as 0, so a first run starts in auto only if ABHCT_AUTO has the value
		// 0.
		_controllType = (ArenaBattleHistoryControllType)PlayerPrefs.GetInt("_abhct_");
		if(_controllType == ArenaBattleHistoryControllType.ABHCT_AUTO)
		{
			SetAutoButton(true);
			_objectManualButtonText.SendMessage("SetText", LocalTextData.GetLocalText(798));
		}
		else
		{
			SetManualButton(true);
			_objectManualButtonText.SendMessage("SetText", LocalTextData.GetLocalText(325));
		}
	}

	public void OnClickAutoButton()
	{
		// Pressing auto while already in auto does nothing, so it never triggers an extra
		// NextPlay.
		if(_controllType == ArenaBattleHistoryControllType.ABHCT_AUTO)
		{
			return;
		}

		SetAutoButton(true);
		SaveControllType(ArenaBattleHistoryControllType.ABHCT_AUTO);

		SetManualButton(false);
		_objectManualNextIcon.SetActive(false);
		_objectManualButtonText.SendMessage("SetText", LocalTextData.GetLocalText(798));

		// Switching to auto resumes play at once instead of waiting for the next deck-setting end.
		ArenaHistoryBattleManager.instance.NextPlay();
	}

	public void OnClickManualButton()
	{
		// The manual button has two roles: from auto it switches to manual; in manual it advances
		// play, but only while the next icon is showing.
		if(_controllType == ArenaBattleHistoryControllType.ABHCT_AUTO)
		{
			SaveControllType(ArenaBattleHistoryControllType.ABHCT_MANUAL);

			// Outside deck setting the next icon is shown instead, so the following press advances
			// play.
			if(ArenaHistoryBattleManager.instance.IsPlayDeckSetting == true)
			{
				SetManualButton(true);
			}
			else
			{
				_objectManualNextIcon.SetActive(true);
			}

			SetAutoButton(false);
			_objectManualButtonText.SendMessage("SetText", LocalTextData.GetLocalText(325));
		}
		else if(_objectManualNextIcon.activeInHierarchy == true)
		{
			ArenaHistoryBattleManager.instance.NextPlay();
		}
	}

	private void StartPlayDeckSetting()
	{
		// In auto mode deck setting leaves the buttons as they are.
		if(_controllType == ArenaBattleHistoryControllType.ABHCT_AUTO)
		{
			return;
		}

		_objectManualNextIcon.SetActive(false);
		SetAutoButton(false);
		SetManualButton(true);
	}

	private void EndPlayDeckSetting()
	{
		if(_controllType == ArenaBattleHistoryControllType.ABHCT_AUTO)
		{
			ArenaHistoryBattleManager.instance.NextPlay();
		}
		else
		{
			// Manual play stops here until the manual button is pressed while this icon is
			// visible.
			_objectManualNextIcon.SetActive(true);
			_objectManualActiveEffect.SetActive(false);
		}
	}

	private void SaveControllType(ArenaBattleHistoryControllType _type)
	{
		_controllType = _type;

		PlayerPrefs.SetInt("_abhct_", (int)_controllType);
		// Save writes the preference to disk at once instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();
	}

	private void SetAutoButton(bool _isSet)
	{
		_objectAutoActiveEffect.SetActive(_isSet);
		_objectAutoButton.SendMessage("SetWidgetColor", _isSet);
	}

	private void SetManualButton(bool _isSet)
	{
		_objectManualActiveEffect.SetActive(_isSet);
		_objectManualButton.SendMessage("SetWidgetColor", _isSet);
	}
}
