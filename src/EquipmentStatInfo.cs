using UnityEngine;

/// <summary>
/// The stats that an equipment gives, as its tooltip lists them.
/// </summary>
public class EquipmentStatInfo : MonoBehaviour
{
    public UILabel _labelStat;

    void SetEquipmentBasic(EquipmentBasic _basic)
    {
        _labelStat.text = string.Format("Attack +{0}\nHealth +{1}", _basic._subBasic._damageValue, _basic._subBasic._health);
    }
}
