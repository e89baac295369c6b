/*
 * Collects the bonus experience a battle grants and shows it as a column of tooltip rows. Awake
 * gathers entries from the battle result, the experience boost items and the weekly boost, then
 * creates and positions one row prefab per entry. OnEnable runs after Awake and on each
 * reactivation; it fills row i with entry i and marks the last row. BackButtonManager tracks the
 * window while it is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

//==============================================================================
//
// ### BonusExpToolTip
//
//==============================================================================
// ### Description ###
//
// Bonus 경험치 정보 툴팁.
//------------------------------------------------------------------------------//

public class BonusExpToolTip : MonoBehaviour 
{
	///--------------------------------------------------------------------------//
	// # 주요 변수.
	///--------------------------------------------------------------------------//
	// # inspector 노출.
	///--------------------------------------------------------------------------//
	// # list
	public List<GameObject> _objectBonusExpList;

	// # transform
	public Transform _transformItemparent;

	// # ui
	public UISprite _sprBackGround;

	/// <summary>
	/// Scratch vector that is overwritten for every row.
	/// </summary>
	[SerializeField] private Vector3 _bonusExpListItemPos;
	/// <summary>
	/// Vertical step between rows; its sign sets the stacking direction, while its absolute value
	/// sizes the background.
	/// </summary>
	[SerializeField] private float _bonusExpListItemOffset;
	/// <summary>
	/// Extra height added to the background beyond the rows themselves.
	/// </summary>
	[SerializeField] private int _backgroundOffset;

	///--------------------------------------------------------------------------//
	// # 순수 내부 속성.
	///--------------------------------------------------------------------------//
	// # list
	private List<BonusExpData> _bonusExpList = new List<BonusExpData>();

	///--------------------------------------------------------------------------//
	// # Unity 관련 함수.
	///--------------------------------------------------------------------------//
	// # awake
	private void Awake()
	{
		// 경험치.
		if (BattlePlayManager.ResultData.GetStarBonusCharExp() > 0)
		{
			_bonusExpList.Add(new BonusExpData(BattlePlayManager.ResultData.GetStarBonusCharExp(), BonusExpType.STAREXP));
		}

		if (BattlePlayManager.ResultData.GetSplitCharExp() > 0)
		{
			_bonusExpList.Add(new BonusExpData(BattlePlayManager.ResultData.GetSplitCharExp(), BonusExpType.SPLITEXP));
		}

		// 경험치 부스트.
		List<UseItemInvenBasic> buffList = UseItemInvenManager.GetBuffList((int)UseItemType.BONUS_BOOST_EXP);

		// 부스트 경험치에 적용될 기본 경험치 계산. 캠페인은 최대로 받을 수 있는 경험치로 체크.
		float useBoostBaseCharExp = 0;

		// Spinoff is checked first. In other modes the base stays 0, so boost entries are still
		// added, with a value of 0.
		if (BattlePlayManager.IsCampaignSpinoffBattleMode())
		{
			CampaignSpinoffBattleBasic tempBasic = BattlePlayManager.GetCampaignSpinoffBattleBasic();
			useBoostBaseCharExp = tempBasic.GetRewardCharExp();
		}
		else if (BattlePlayManager.IsCampaignBattleModeAllSeason())
		{
			CampaignModeBattleBasic tempBasic = BattlePlayManager.GetCampaignModeBattleBasic();

			// The reward depends on the difficulty selected for this campaign's season.
			StageLevelValue chapterDifficulty = UserCampaignManager.GetSelectChapterLevel(tempBasic._seasonType);
			useBoostBaseCharExp = tempBasic.GetRewardCharExp(chapterDifficulty);
		}
		if (buffList.Count > 0)
		{
			int boostExp = 0;
			for (int i = 0, max = buffList.Count; i < max; ++i)
			{
				// Each buff adds its own truncated share. With a base of 1000 and rates 0.1 and
				// 0.25 the entry is 100 + 250 = 350; with a base of 333 and a rate of 0.1 the
				// share is 33.
				boostExp += (int)(useBoostBaseCharExp * buffList[i].GetResourceBasic()._magicValue2);
			}

			_bonusExpList.Add(new BonusExpData(boostExp, BonusExpType.BOOSTEXP));
		}

		// 연승 부스트.
		WeekBoostDataBasic weekboost = WeekBoostData.GetWeekBoostDataBasicBoostTypeByHappenDay(WeekBoostData.CrrentWeek, (int)WeekBoostData.BoostType.EXP);

		// weekboost only decides whether the entry appears; the rate comes from the shared week
		// boost list.
		if (weekboost != null)
		{
			int weekboostExp = (int)(useBoostBaseCharExp * WeekBoostData.GetWeekBoostBasicList()._EXPBoostRate);
			_bonusExpList.Add(new BonusExpData(weekboostExp, BonusExpType.WEEKBOOSTEXP));
		}

		// 툴팁 생성.
		SetBonusExpTooltipItem();
	}

	// # onenable
	private void OnEnable()
	{
		// back key 매니저. 윈도우 열려있다.
		BackButtonManager.OpenWindow(gameObject);

		// With no entries no rows exist and nothing is shown.
		for (int i = 0, max = _bonusExpList.Count; i < max; ++i)
		{
			_objectBonusExpList[i].SetActive(true);
			_objectBonusExpList[i].SendMessage("SetExpText", _bonusExpList[i]);

			if (i == max - 1)
			{
				_objectBonusExpList[i].SendMessage("SetLastItemLineActive");
			}
		}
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
	///--------------------------------------------------------------------------//
	// # 순수 내부 함수.
	///--------------------------------------------------------------------------//
	// # 경험치 툴팁 아이템 생성.
	private void SetBonusExpTooltipItem()
	{
		// 받을 아이템 갯수.
		int itemCount = _bonusExpList.Count;

		float absItemOffset = Mathf.Abs(_bonusExpListItemOffset);
		// The cast truncates the offset before multiplying. Example with an offset of -40, three
		// entries and a background offset of 20: the height is 40 * 3 + 20 = 140 and the parent
		// moves to y = 40. The rows sit at local y 0, -40 and -80, which is 40, 0 and -40 relative
		// to the tooltip, centred on it.
		_sprBackGround.height = (int)absItemOffset * itemCount + _backgroundOffset;
		_transformItemparent.localPosition = new Vector3(0, (itemCount - 1) * absItemOffset * 0.5f, 0);
		
		Transform itemTransform = null;
		for (int i = 0; i < itemCount; ++i)
		{
			// Rows are appended, so _objectBonusExpList[i] is the new row only while the list
			// starts empty.
			_objectBonusExpList.Add(Instantiate(Resources.Load("Prefabs/CampaignGUI/BonusExpTooltipItem", typeof(GameObject))as GameObject));
			itemTransform = _objectBonusExpList[i].transform;
			itemTransform.parent = _transformItemparent;
			itemTransform.localScale = Vector3.one;
			
			_bonusExpListItemPos.Set(0, _bonusExpListItemOffset * i, 0);
			itemTransform.localPosition = _bonusExpListItemPos;
		}
	}
}
