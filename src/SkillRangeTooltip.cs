/*
 * Shows a skill's range icon and a two-line text built from its cool time, target search type,
 * skill type and action range. Awake caches the transform and creates the icon hidden.
 * SetRangeTooltip places the tooltip at a preset position, fills the icon and text, and resizes
 * the background. SkillTargetSearchTypeTooltipLocalText maps the search type to its local text.
 * BackButtonManager tracks the window while it is enabled.
 */
using System.Text;

using UnityEngine;

//==============================================================================
//
// ### SkillRangeTooltip
//
//==============================================================================
// ### Description ###
//
// 캐릭터 스킬 툴팁.
//------------------------------------------------------------------------------//
public class SkillRangeTooltip : MonoBehaviour
{
	///--------------------------------------------------------------------------//
	// # 주요 변수.
	///--------------------------------------------------------------------------//
	// # inspector 노출.
	///--------------------------------------------------------------------------//
	// # game object.
	private GameObject _objectRangeIcon;

	// # ui badge.
	public UISprite _spriteBackground;

	// # label.
	public UILabel _labelRangeInfo;

	public int _addHeigt;
	public int _defalutHeight;

	public Vector3[] _showPosition;

	public Vector3 _iconScale = new Vector3(0.8f, 0.8f, 1.0f);
	public Vector3 _iconPos = new Vector3(-195.0f, 0.0f, 0.0f);

	public Color _attackTypeColor;
	public Color _buffTypeColor;

	/// <summary>
	/// Cached in Awake and used to move the tooltip in SetRangeTooltip.
	/// </summary>
	private Transform _transform;

	///--------------------------------------------------------------------------//
	// # 순수 내부 변수.
	///--------------------------------------------------------------------------//
	// # string builder.
	private StringBuilder _sb = new StringBuilder();

	///--------------------------------------------------------------------------//
	// # unity
	///--------------------------------------------------------------------------//
	// # awake.
	private void Awake()
	{
		_transform = transform;
		
		Transform tempTransform = null;

		_objectRangeIcon = Instantiate(Resources.Load("Prefabs/Icon/CharSkillRangeIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
		tempTransform = _objectRangeIcon.transform;
		// Set before local scale and position so both apply relative to the tooltip.
		tempTransform.parent = transform;
		tempTransform.localScale = _iconScale;
		tempTransform.localPosition = _iconPos;
		
		_objectRangeIcon.SendMessage("OnColliderEnabled", false);
		_objectRangeIcon.SetActive(false);
	}

	///--------------------------------------------------------------------------//
	// # 함수.
	///--------------------------------------------------------------------------//
	// # 스킬 툴팁 세팅.
	private void SetRangeTooltip(SkillRangeTooltipData _basic)
	{
		SkillBasic skillBasic = _basic.GetSkillBasic();
		// A missing skill leaves the tooltip unchanged.
		if(skillBasic == null)
			return;

		// The position type indexes _showPosition, so the array needs an entry for every type
		// passed in.
		_transform.localPosition = _showPosition[(int)_basic.GetPositionType()];
		// 아이콘.
		_objectRangeIcon.SetActive(true);
		_objectRangeIcon.SendMessage("SetSkillBasic", skillBasic);

		// 타입이 버프일때와 디버프일때 나누자
		int behaviorTextId = 0;			// 공격인지 버프인지.
		int rangeCount = 0;				// 범위.
		int finalTextId = 0;			// 영향을 받는 대상.

		// 한줄 정보 세팅.
		switch((SkillType)skillBasic._type)
		{
			// Attack, missile and debuff share one pair of text ids; buff and every other type
			// fall to the default pair.
			case SkillType.ST_ATTACK:
			case SkillType.ST_MISSILE:
			case SkillType.ST_DEBUFF:
				behaviorTextId = 2218;
				finalTextId = 2220;
				break;

			case SkillType.ST_BUFF:
			default:
				behaviorTextId = 2219;
				finalTextId = 2221;
				break;
		}

		// 범위 정보.
		switch((SkillActionType)skillBasic._actionType)
		{
			// rangeCount for an _actionTypeValue of 1: normal, piercing and reverse piercing give
			// 2; spread, triangle and horizontal spread give 3; range1 and range X give 5; range2
			// gives (2+1)*(2+1) = 9, and 25 for a value of 2. Unlisted action types leave it at 0.
			case SkillActionType.SAT_NORMAL:
				rangeCount = skillBasic._actionTypeValue + 1;
				break;
			case SkillActionType.SAT_PIERCING:
				rangeCount = skillBasic._actionTypeValue + 1;
				break;
			case SkillActionType.SAT_SPREAD:
				rangeCount = skillBasic._actionTypeValue * 2 + 1;
				break;
			case SkillActionType.SAT_RANGE1:
				rangeCount = skillBasic._actionTypeValue * 4 + 1;
				break;
			case SkillActionType.SAT_RANGE2:
				rangeCount = (skillBasic._actionTypeValue * 2 + 1) * (skillBasic._actionTypeValue * 2 + 1);
				break;
			case SkillActionType.SAT_RANGE_X:
				rangeCount = skillBasic._actionTypeValue * 4 + 1;
				break;
			case SkillActionType.SAT_REVERSE_PIERCING:
				rangeCount = skillBasic._actionTypeValue + 1;
				break;
			case SkillActionType.SAT_RANGE_TRIANGLE:
				rangeCount = skillBasic._actionTypeValue * 2 + 1;
				break;
			case SkillActionType.SAT_SPREAD_HORIZONTAL:
				rangeCount = skillBasic._actionTypeValue * 2 + 1;
				break;
		}

		// Clearing Length reuses the one builder across calls.
		_sb.Length = 0;
		// The first number is _coolTimeCount + 1, so a value of 2 shows as 3.
		_sb.Append(skillBasic._coolTimeCount + 1).Append(LocalTextData.GetLocalText(2217)).Append(" ").Append(SkillTargetSearchTypeTooltipLocalText(skillBasic._searchType)).Append(" ").Append(LocalTextData.GetLocalText(behaviorTextId)).Append("\n").Append(rangeCount).Append(LocalTextData.GetLocalText(finalTextId));

		_labelRangeInfo.text = _sb.ToString();
		_labelRangeInfo.UpdateNGUIText();

		// With a default of 120 and an added 40, a 60-high label gives 120 and a 100-high label
		// gives 140.
		_spriteBackground.height = Mathf.Max(_defalutHeight, _addHeigt + _labelRangeInfo.height);
	}

	// # 타입별 툴팁 문구.
	private string SkillTargetSearchTypeTooltipLocalText(int _type)
	{
		// Search types not listed below return this empty string, leaving only the surrounding
		// spaces in the line.
		string valueString = string.Empty;
		switch((SkillTargetSearchType)_type)
		{
			case SkillTargetSearchType.STST_FIRST:
				valueString = LocalTextData.GetLocalText(2241);
				break;
			case SkillTargetSearchType.STST_LAST:
				valueString = LocalTextData.GetLocalText(2243);
				break;
			case SkillTargetSearchType.STST_RANDOM:
				valueString = LocalTextData.GetLocalText(2245);
				break;
			case SkillTargetSearchType.STST_SECOND:
				valueString = LocalTextData.GetLocalText(2242);
				break;
			case SkillTargetSearchType.STST_SUPPORT_NEXT_SEQUENCE:
				valueString = LocalTextData.GetLocalText(2244);
				break;
			case SkillTargetSearchType.STST_STARTBUFF:
				valueString = LocalTextData.GetLocalText(373);
				break;
		}
		return valueString;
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
