using UnityEngine;
using System.Text;

//================================================================================
// CampaignSpinoffMode Button.
//================================================================================
public class CampaignSpinoffButtonLink : MonoBehaviour
{
	public GameObject _objectMenuParent;			// parent object
	public GameObject _objectCampaignSpinoffGUI;	// CampaignSpinoffMode GUI
	public GameObject _objectCoution;				// open Info string 
	public BoxCollider _colliderButton;	// BoxCollider
	public GameObject _objectSeasonText;			// SeasonText 
	public GameObject _objectSeasonTitleText;		// SeasonTitleText
	public GameObject _objectBackground;			// Background
	public GameObject _objectNew;					// New Object
	public GameObject _objectTimeLine;				// limited time

	//--------------------------------------------------------------------------------
	// EnableModeButton
	//--------------------------------------------------------------------------------
	void OnEnable()
	{
		// New Object Set false
		_objectNew.SetActive(false);
		_objectTimeLine.SetActive(false);
		if (IssueManager.IsNewOpenMenu(LobbyButtonType.LBT_CAMPAIGN_SPINOFF))
		{
			_objectNew.SetActive(true);
		}

		// get current campaign_spinoff mode chapter list
		CampaignSpinoffChapterBasicList spinoffBasicList = CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList();

		// modeOpen and season check
		// campaign_spinoff is closed until the settings have been made
		if (spinoffBasicList._modeOpen == 0)
		{
			// closed
			_objectCoution.SetActive(true);
			_objectCoution.SendMessage("SetText", LocalTextData.GetLocalText(6910));
			_colliderButton.enabled = false;
		}
		else
		{
			// next, check the season.
			int season = spinoffBasicList._checkSeasonType;
			// The unlock check always uses the first difficulty level.
			int _stageLevel = (int)StageLevelValue.SLV_LEVEL0;
			int seasonStageCount = spinoffBasicList._campaignStageLimit;

			// If it is 0, then it is open, no more further action is required.
			if (seasonStageCount == 0)
			{
				_objectCoution.SetActive(false);
				_colliderButton.enabled = true;
			}
			else
			{
				// Now check your current season campaign phase.
				// If it is not open yet, Text to display in ShowCloseCoution and close it.
				if (UserCampaignManager.GetStageNumber(season, _stageLevel) <= seasonStageCount)
				{
					CampaignModeSeasonData _seasonData = CampaignModeData.Data(season);
					CampaignModeBattleBasic campaignBattleBasic = _seasonData.GetCampaignBattleBasicByNumber(seasonStageCount,false);

					// A limit with no matching battle falls back to the plain closed notice.
					if (campaignBattleBasic == null)
					{
						_objectCoution.SetActive(true);
						_objectCoution.SendMessage("SetText", LocalTextData.GetLocalText(6910));
						_colliderButton.enabled = false;
					}
					else
					{
						int curChapterIndex = campaignBattleBasic._chapterIndex;
						int curStageIndex = _seasonData.GetChapterStageNumberByNumber(seasonStageCount);

						// color close Text.
						StringBuilder sbCloseText = new StringBuilder();
						sbCloseText.Length = 0;
						sbCloseText.Append(LocalTextData.GetLocalText(1467));
						// "$" in the text becomes the season name and "@" becomes the level tag
						// plus chapter-stage, e.g. "[...] 2-4".
						sbCloseText = sbCloseText.Replace("$", _seasonData.GetSeasonLocalText());

						string _strLevelText = string.Empty;
						if (_stageLevel == (int)StageLevelValue.SLV_LEVEL0)
						{
							_strLevelText = string.Format("[{0}]", LocalTextData.GetLocalText(1191));
						}
						else
						{
							_strLevelText = string.Format("[{0}]", LocalTextData.GetLocalText(1192));
						}
						sbCloseText = sbCloseText.Replace("@", string.Format("{2} {0}-{1}", curChapterIndex, curStageIndex, _strLevelText));

						_objectCoution.SetActive(true);
						_objectCoution.SendMessage("SetText", sbCloseText.ToString());
						_colliderButton.enabled = false;
					}
				}
				else
				{
					// It is open, so do not create an anocation door
					_objectCoution.SetActive(false);
					_colliderButton.enabled = true;
				}
			}
		}

		// SeasonTitleText restore
		_objectSeasonText.SetActive(true);
		_objectSeasonText.SendMessage("SetText", spinoffBasicList.GetSeasonText());

		// limited event or normal
		string seasonTitleText = spinoffBasicList.GetSeasonTitleText();
		string backgroundTexturePath = spinoffBasicList._campaignBigEnterBannerPath;
		int itemCount = spinoffBasicList._itemList.Count;
		// Entries are scanned from last to first so the latest playable limited event with a live
		// date wins.
		for (int i = itemCount - 1; i >= 0; i--)
		{
			CampaignSpinoffChapterBasic basic = spinoffBasicList._itemList[i];
			if (!basic.IsPlayAble())
			{
				continue;
			}
		
			if (basic._type == 1)
			{
				// 6 is the event date category passed for limited side-story chapters.
				EventDateData dateData = EventDateManager.GetEventDateData(6, basic._index);
				if (dateData != null && dateData.IsLiveEvent())
				{
					seasonTitleText = spinoffBasicList.GetSeasonLimitedTitleText();
					backgroundTexturePath = basic._campaignLimitedBigEnterBannerPath;
					_objectTimeLine.SetActive(true);
					break;
				}
			}
		}

		// SeasonTitle Text
		_objectSeasonTitleText.SetActive(true);
		_objectSeasonTitleText.SendMessage("SetText", seasonTitleText);

		// background change
		_objectBackground.SendMessage("ChangeSpriteByPath", backgroundTexturePath);
	}

	//--------------------------------------------------------------------------------
	// CampaignModeMode Button Click.
	//--------------------------------------------------------------------------------
	public void OnClickModeButton()
	{
		// The GUI swap happens in OnClick after the fade finishes, hiding the switch.
		BlackScene.instance.SetFadeIn(OnClick);
	}

	//--------------------------------------------------------------------------------
	// CampaignMode windows deactivate and CampaignMode windows are activated.
	//--------------------------------------------------------------------------------
	void OnClick()
	{
		_objectCampaignSpinoffGUI.SetActive(true);
		
		if (_objectMenuParent)
		{
			_objectMenuParent.SetActive(false);
		}
	}
}
