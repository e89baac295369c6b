using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The tournament rewards just claimed: the wins that the user advanced with, and each reward.
/// Closing it has the arena window show the rewards one by one in the card viewer.
/// </summary>
public class ArenaTournamentCheerGetReward : MonoBehaviour
{
    public UILabel _labelAdvance;
    public UILabel _labelRewardList;

    private GameObject _objectEventTrigger = null;

    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }

    /// <summary>
    /// -1 when the reply held no advance.
    /// </summary>
    void SetAdvanceWinCount(int _advanceWinCount)
    {
        _labelAdvance.text = _advanceWinCount < 0 ? string.Empty : LocalTextData.GetLocalText(8805).Replace("@", _advanceWinCount.ToString());
    }

    void SetRewardList(List<ArenaTournamentRewardData> _rewardDataList)
    {
        StringBuilder _sb = new StringBuilder();
        foreach (ArenaTournamentRewardData _data in _rewardDataList)
        {
            if (_sb.Length > 0)
                _sb.Append("\n");
            _sb.Append(LocalTextData.GetCurrencyNameNoneBB(_data._goodsBasic._type)).Append(" ").Append(_data._goodsBasic._count);
        }
        _labelRewardList.text = _sb.ToString();
    }

    void OnClose()
    {
        gameObject.SetActive(false);
        if (_objectEventTrigger != null)
        {
            _objectEventTrigger.SendMessage("ShowRewardViewer");
        }
    }
}
