using System.Text;
using UnityEngine;

/// <summary>
/// The tiers with the rating each starts at and the honour that a win gives there.
/// </summary>
public class ArenaRewardItemList : MonoBehaviour
{
    public UILabel _labelList;

    void Initialize()
    {
        StringBuilder _sb = new StringBuilder();
        foreach (ArenaBattleTierBasic _tierBasic in ArenaBattleInfoData.Info._tierList)
        {
            if (_sb.Length > 0)
                _sb.Append("\n");
            _sb.Append(string.Format(LocalTextData.GetLocalText(8807), _tierBasic._tierName, _tierBasic._startRating, _tierBasic._rewardHonorWinValue));
        }
        _labelList.text = _sb.ToString();
    }
}
