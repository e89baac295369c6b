using System.Xml.Serialization;
/*
 	캐릭터 성장 밸런스 유형별 정보
*/
public class CharBalanceBasic
{
    public int   _type;
    /// <summary>
    /// Per-type growth factors; the CharBalanceData getters multiply them by a base stat and a
    /// level multiplier.
    /// </summary>
    public float _damageValue;  // 공격력 강화 보유치
    public float _supportValue; // 조력강화 보유치
    public float _health; //최대 체력 강화 보유치
    public float _dodgeRate; //회피율 강화 보유치
    public float _criticalRate; //치명타확률 강화 보유치
    public float _criticalEffectRate; //치명타 배율 강화 보유치
    public float _damageReduce; //공격 피해감소 강화 보유치
}
