using UnityEngine;

//================================================================================
// CampaignMode Tile ItemSetting.
//================================================================================
public class CampaignModeTile : MonoBehaviour
{
	public GameObject _objectFocurs;						// Select Focus Object
	public GameObject _objectFieldSprite;					// Field Image Object
	public UILabel _labelChapterNum;						// Chapter Number OnImage

	public GameObject[] _objectStars;						// 2 Stars

	public Color _unClearColorTop;							// Stage not cleared color setting
	public Color _unClearColorBot;
	public Color _clearColorTop;							// Cleared stage color setting
	public Color _clearColorBot;

	public string _unClearStarImgName = "star_null";		// Star image until all battles of one chapter are cleared
	public string _clearStarImgName = "icon_star_s2";		// Image of stars when all battles of one chapter are cleared
	
	private CampaignModeChapterBasic _chapterBasic;			// Basic value to manage Tile
	private GameObject _objectEventTrigger;					// Object to deliver information about event completion

	private int _seasonNum;									// Current Season Information

	private string _strCompletField = "campaign_object3";	// Chapter Cleared Background sprite
	private string _strCurrentField = "campaign_object2";	// Chapter Current Background sprite
	private string _strUnOpenField = "campaign_object1";	// Not Open Chapter Background sprite

	//--------------------------------------------------------------------------------
	// Set SeasonInfo.
	//--------------------------------------------------------------------------------
	void SetSeasonInfo(int _season)
	{
		_seasonNum = _season;
	}

	//--------------------------------------------------------------------------------
	// Set EventTrigger.
	//--------------------------------------------------------------------------------
	void SetEventTrigger(GameObject _object)
	{
		_objectEventTrigger = _object;
	}

	//--------------------------------------------------------------------------------
	// Set Object.
	//--------------------------------------------------------------------------------
	void SetObjectByIndex(int _index)
	{
		// When no chapter exists at this index the tile keeps its old position and UpdateItem does
		// nothing.
		_chapterBasic = CampaignModeData.Data(_seasonNum).GetChapterBasicbyIndex(_index);
		if (_chapterBasic == null)
		{
			return;
		}

		this.transform.localPosition = GameUtil.GetStringByVector(_chapterBasic._objectPosition);
	}

	//--------------------------------------------------------------------------------
	// Set Item Info.
	//--------------------------------------------------------------------------------
	void UpdateItem()
	{
		// update item
		if (_chapterBasic == null)
		{
			return;
		}

		// Both star slots are hidden first so a tile reused for another chapter never keeps stars
		// from the previous one.
		for (int i = 0; i < 2; i++)
		{
			_objectStars[i].SetActive(false);
		}

		_labelChapterNum.text = _chapterBasic._index.ToString();
		// The current chapter is the one holding the next stage to play on the first difficulty
		// level only; tiles before it count as cleared, tiles after it as unopened.
		int chapterNum = CampaignModeData.Data(_seasonNum).GetChapterIndexByNumber(UserCampaignManager.GetStageNumber(_seasonNum, (int)StageLevelValue.SLV_LEVEL0));
		_objectFocurs.SetActive(false);
		if(_chapterBasic._index < chapterNum)
		{
			_labelChapterNum.gradientTop = _clearColorTop;
			_labelChapterNum.gradientBottom = _clearColorBot;
			_objectFieldSprite.SendMessage("ChangeSpriteByName",_strCompletField);
			SetStar();
		}
		else if(_chapterBasic._index == chapterNum)
		{
			_labelChapterNum.gradientTop = _clearColorTop;
			_labelChapterNum.gradientBottom = _clearColorBot;
			_objectFocurs.SetActive(true);
			_objectFieldSprite.SendMessage("ChangeSpriteByName",_strCurrentField);
			SetStar();
		}
		else
		{
			_labelChapterNum.gradientTop = _unClearColorTop;
			_labelChapterNum.gradientBottom = _unClearColorBot;
			_objectFieldSprite.SendMessage("ChangeSpriteByName",_strUnOpenField);
			SetStar();
		}
	}

	//--------------------------------------------------------------------------------
	// Chapter Button Click.
	//--------------------------------------------------------------------------------
	public void OnClickChapter()
	{
		// send message
		if (_objectEventTrigger.activeInHierarchy == true)
		{
			_objectEventTrigger.SendMessage("OnSelectChapter", _chapterBasic);
		}
	}

	//--------------------------------------------------------------------------------
	// SetStar.
	//--------------------------------------------------------------------------------
	void SetStar()
	{
		// Star i stands for difficulty level i, and each battle gives up to 3 stars per level.
		int nMaxCount = 0;
		int nCurCount = 0;
		for (int i = 0; i < 2; i++)
		{
			// The totals are counted per level; with 4 battles each star needs 12 of 12.
			nMaxCount = (_chapterBasic._campaignModeBattleList.Count * 3);
			nCurCount = 0;

			for (int j = 0; j < _chapterBasic._campaignModeBattleList.Count; j++)
			{
				nCurCount += UserCampaignManager.GetStageClearStar(_seasonNum, i, _chapterBasic._campaignModeBattleList[j]._index);
			}

			string starSpriteName = _unClearStarImgName;
			// A chapter with no battles gives 0 == 0, so its stars always show the cleared image.
			if (nMaxCount == nCurCount)
			{
				starSpriteName = _clearStarImgName;
			}

			_objectStars[i].SetActive(true);
			_objectStars[i].SendMessage("ChangeSpriteByName", starSpriteName);
		}
	}
}
