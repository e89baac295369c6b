using System.Collections.Generic;
using System.Xml.Serialization;
/*
 	강화 밸런스 정보
*/
public class CharBalanceBasicList
{
    /// <summary>
    /// Defaults apply only when the XML leaves the element out.
    /// </summary>
    public float _damageValueMaxLimit = 5.0f;
    public float _damageValueMinLimit = -0.8f;
    public int _levelUpSuccess1Rate;
    public float _levelUpSuccess1Multiply;
    public int _levelUpSuccess2Rate;
    public float _levelUpSuccess2Multiply;
    public int _specialGrowLevelFrequency;
    public float _specialGrowLevelMultiply;
    public double _exp2StarBonus;
    public double _exp3StarBonus;
    public int _gameoverBuffCode = 6740001;
    public int _gameoverBuffRound = 2;
    public int _gameoverBuffFrequency = 2;
    public float _reduceDamage = 0.5f; // 회피기본 감소 %
    public float _reduceEfficiency = 0.5f; // 회피 특정속도 감소 %
    public float _protectRateMaxLimit = 0.5f; // 보호방어 총합의 최대치 
    public int _dualmodeoverBuffCode = 10;
    public int _dualmodeoverBuffRound = 12;
    public int _dualmodeoverBuffFrequency = 1;
    public int _arenatournamentmodeoverBuffCode = 10;
    public int _arenatournamentmodeoverBuffRound = 12;
    public int _arenatournamentmodeoverBuffFrequency = 1;
    public float _campaignExpDivisionRate;
    public float _turnPassSeconds = 0.5f; // 이동이 끝나고 공격시 그 특정시간까지 대기시간
    public float _coolTimeEffectSec = 0.5f; // 피니쉬 이펙트가 끝나고 공격시 그 특정시간까지 대기시간
    public int _floatingPointIssueProcess = 1; // 데미지 계산후 무조건 버림
    public int _healthRateMaxLimit = 200000; // 체력 증가량 수치 20만
    public int _gameoverSubBuffCode;
    public int _dualmodeoverSubBuffCode;
    public int _arenatournamentmodeoverSubBuffCode;
    public int _findCreatorCostumeValue = 10000; // 발견의 대가 사용 제한
    public int _findCreatorCostumeIgnoreValue = 30000; // 발견의 대가 사용 무시
    [XmlElement(Type = typeof(CharBalanceBasic))]
    public List<CharBalanceBasic> _itemList;

    /// <summary>
    /// One star gives 1, two or three stars give the table bonuses, and any other value gives 0.
    /// </summary>
    public double GetResultExpRate(int _resultStar)
    {
        if (_resultStar == 1)
        {
            return 1;
        }
        else if (_resultStar == 2)
        {
            return _exp2StarBonus;
        }
        else if (_resultStar == 3)
        {
            return _exp3StarBonus;
        }

        return 0;
    }
}
