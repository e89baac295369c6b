using UnityEngine;

/// <summary>
/// What a soul item gives at its level, as its tooltip lists it.
/// </summary>
public class SoulItemStatInfo : MonoBehaviour
{
    public UILabel _labelStat;

    void SetSoulItemStatInfo(SoulItemGrowthBasic _basic)
    {
        _labelStat.text = string.Format("Attack +{0}\nHealth +{1}", _basic._damageValue, _basic._health);
    }
}
