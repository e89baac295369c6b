using System.Linq;
using UnityEngine;

/// <summary>
/// The rewards of a territory's battle by the stars won, as the territory reward tooltip lists them.
/// </summary>
public class StarRewardInfo : MonoBehaviour
{
    public UILabel _labelReward;

    void SetBattleRewardInfo(TerritoryInvenBasic _basic)
    {
        _labelReward.text = string.Join("\n", TerritorialData.GetBasicList()._rewardList.Where(x => x._objectIndex == _basic._objectIndex)
            .Select(x => new string('*', x._star) + " " + LocalTextData.GetCurrencyNameNoneBB(x._type) + " " + x._count));
    }
}
