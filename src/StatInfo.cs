using UnityEngine;

/// <summary>
/// The stats that an equipment or a soul item (at its level) gives, as its tooltip lists them.
/// </summary>
public class StatInfo : MonoBehaviour
{
    public UILabel _labelStat;

    void SetEquipmentBasic(EquipmentBasic _basic)
    {
        Show(_basic._subBasic._damageValue, _basic._subBasic._health);
    }

    void SetSoulItemStatInfo(SoulItemGrowthBasic _basic)
    {
        Show(_basic._damageValue, _basic._health);
    }

    void Show(float _damage, float _health)
    {
        _labelStat.text = string.Format("Attack +{0}\nHealth +{1}", _damage, _health);
    }
}
