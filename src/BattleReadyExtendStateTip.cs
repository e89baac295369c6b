/*
 * Shows a help line on the battle-ready screen that changes with the readiness state. Awake caches
 * the owner's play data and the deck character limit, which ChangeCostHelp reads later.
 * ChangeStateByHelp picks a localized message for each state. For the character-change states, it
 * builds a markup string from the deck count and either the count of required characters placed or
 * the deck cost.
 */
using System.Text;
using UnityEngine;

public class BattleReadyExtendStateTip : MonoBehaviour
{
	public GameObject _objectBattleReadyTip;

	public UILabel _labelHelp;

	private BattlePlayData _ownerBattlePlayData;

	private int _maxLimitCharCount;

	[HideInInspector]
	public string _bbCurrent = string.Empty;

	[HideInInspector]
	public string _bbLimit = string.Empty;

	private string _bbEnd = "[-]";

	private StringBuilder _sb = new StringBuilder();

	private void Awake()
	{
		_ownerBattlePlayData = BattlePlayManager.GetOwnerPlayData();
		_maxLimitCharCount = BattlePlayManager.GetMaxDeckCharCountLimit();
	}

	private void ChangeStateByHelp(BattleReadyState _state)
	{
		// States not listed here leave the label text as it was.
		switch (_state)
		{
		case BattleReadyState.BRS_CHAR_CHANGE:
		case BattleReadyState.BRS_CHAR_CHANGE_DECK_OUT:
		case BattleReadyState.BRS_CHAR_CHANGE_SELECT:
			ChangeCostHelp();
			break;
		case BattleReadyState.BRS_CHAR_SEQUENCE:
			_labelHelp.text = LocalTextData.GetLocalText(386);
			break;
		case BattleReadyState.BRS_SET_EFFECT:
			_labelHelp.text = LocalTextData.GetLocalText(387);
			break;
		case BattleReadyState.BRS_FRIEND_CHANGE:
		case BattleReadyState.BRS_FRIEND_CHANGE_SELECT:
			_labelHelp.text = LocalTextData.GetLocalText(388);
			break;
		case BattleReadyState.BRS_CUSTOM_BATCH_SELECT:
			_labelHelp.text = LocalTextData.GetLocalText(390);
			break;
		case BattleReadyState.BRS_BATTLE_START:
			_labelHelp.text = string.Empty;
			break;
		}
	}

	private void ChangeCostHelp()
	{
		// The builder is reused, so clearing it first keeps text from an earlier call out of the
		// result.
		_sb.Length = 0;
		if (BattlePlayManager.IsWorldBossOrTraing())
		{
			_sb.Append(LocalTextData.GetLocalText(2765));
		}
		else if (BattlePlayManager.IsCampaignSpinoffBattleMode())
		{
			CampaignSpinoffBattleBasic campaignSpinoffBattleBasic = BattlePlayManager.GetCampaignSpinoffBattleBasic();
			// If the spinoff data is null, nothing is appended and the label is set to an empty
			// string.
			if (campaignSpinoffBattleBasic != null)
			{
				System.Collections.Generic.List<int> mustCharCodeList = campaignSpinoffBattleBasic.GetMustCharCodeList();
				// Counts the required character codes already in the owner's deck. For example,
				// with three required codes and two placed, the second pair reads 2/3.
				int _placedCount = 0;
				int count = mustCharCodeList.Count;
				for (int i = 0; i < count; i++)
				{
					if (_ownerBattlePlayData.IsDeckAlreadyCharCode(-1, mustCharCodeList[i]))
					{
						_placedCount++;
					}
				}
				_sb.Append(LocalTextData.GetLocalText(385)).Append(" ").Append(_bbCurrent)
					.Append(_ownerBattlePlayData.GetDeckCharDataCount(true))
					.Append(_bbEnd)
					.Append(_bbLimit)
					.Append("/")
					.Append(_maxLimitCharCount)
					.Append(_bbEnd)
					.Append(" ")
					.Append(LocalTextData.GetLocalText(6907))
					.Append(" ")
					.Append(_bbCurrent)
					.Append(_placedCount)
					.Append(_bbEnd)
					.Append(_bbLimit)
					.Append("/")
					.Append(count)
					.Append(_bbEnd);
			}
		}
		else
		{
			// Shows the deck size against the limit cached in Awake, then the current deck cost
			// against the user's maximum cost.
			_sb.Append(LocalTextData.GetLocalText(385)).Append(" ").Append(_bbCurrent)
				.Append(_ownerBattlePlayData.GetDeckCharDataCount(true))
				.Append(_bbEnd)
				.Append(_bbLimit)
				.Append("/")
				.Append(_maxLimitCharCount)
				.Append(_bbEnd)
				.Append(" ")
				.Append(LocalTextData.GetLocalText(389))
				.Append(" ")
				.Append(_bbCurrent)
				.Append(_ownerBattlePlayData.GetDeckCost())
				.Append(_bbEnd)
				.Append(_bbLimit)
				.Append("/")
				.Append(UserDataManager.UserData.GetMaxDeckCost())
				.Append(_bbEnd);
		}
		_labelHelp.text = _sb.ToString();
	}
}
