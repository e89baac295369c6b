/// <summary>
/// Loads the character growth balance XML once and exposes its tuning values and per-type growth
/// coefficients. Every getter calls LoadXML before reading, and ReGameInit clears the cache so the
/// next getter reloads it. The stat getters share one formula: the base stat times the type's
/// coefficient times GetLevelMultiply(level). They return 0 when the type has no entry. The
/// remaining getters return single settings: game-over buff codes, rounds and frequencies for
/// normal, duel and arena tournament modes, plus dodge reductions and timing delays.
/// </summary>
public static class CharBalanceData
{
    #region value
    /// <summary>
    /// Cached deserialized balance data. It is null until the first getter runs, and again after
    /// ReGameInit.
    /// </summary>
    private static CharBalanceBasicList _charBalanceBasicList;
    #endregion

    #region Func

    public static void ReGameInit()
    {
        _charBalanceBasicList = null;
    }

    private static void LoadXML()
    {
        if ( _charBalanceBasicList == null )
        {
            _charBalanceBasicList = XmlManager.LoadXML("CharBalanceList", typeof(CharBalanceBasicList)) as CharBalanceBasicList;
        }
    }

    public static CharBalanceBasicList GetBalanceBasicList()
    {
        LoadXML();
        return _charBalanceBasicList;
    }

    public static CharBalanceBasic GetBasic(int _type)
    {
        LoadXML();
        // Linear scan that returns the first entry whose _type matches, or null. The stat getters
        // turn null into a zero stat.
        for(int i = 0; i < _charBalanceBasicList._itemList.Count; ++i)
        {
            if(_charBalanceBasicList._itemList[i]._type == _type)
            {
                return _charBalanceBasicList._itemList[i];
            }
        }
        return null;
    }

    // 캐릭터의 레벨별 기본 성장 시킬 값 구해주는 함수
    public static int GetLevelMultiply(int _level)
    {
        LoadXML();
        // Integer division counts how many special-growth thresholds the level has passed. A
        // frequency of 0 in the data makes this throw DivideByZeroException.
        int _overCount = _level / _charBalanceBasicList._specialGrowLevelFrequency;
        // The int cast truncates toward zero. For example, level 25, frequency 10 and multiply 1.5
        // give overCount 2 and 24 + 3.0 = 27. With multiply 1.2 it is 24 + 2.4 = 26.4, cast to 26.
        // Level 1 with a frequency above 1 yields 0, so every stat getter returns 0 at that level.
        return (int)(((_level - 1) + (_overCount * _charBalanceBasicList._specialGrowLevelMultiply)));
    }

    public static float GetDamageValue(float _damageValue, int _type, int _level)
    {
        CharBalanceBasic _charBalanceBasic = GetBasic(_type);
        if (_charBalanceBasic == null)
        {
            return 0;
        }

        // Example: base 100, coefficient 0.02 and level 25 with the multiplier 27 above give 100 *
        // (0.02 * 27) = 54. The stat getters below use the same shape with their own coefficient.
        return _damageValue * (_charBalanceBasic._damageValue * GetLevelMultiply(_level));
    }

    public static float GetSupportValue(float _supportValue, int _type, int _level)
    {
        CharBalanceBasic _charBalanceBasic = GetBasic(_type);
        if (_charBalanceBasic == null)
        {
            return 0;
        }

        return _supportValue * (_charBalanceBasic._supportValue * GetLevelMultiply(_level));
    }

    public static float GetHealth(float _health, int _type, int _level)
    {
        CharBalanceBasic _charBalanceBasic = GetBasic(_type);
        if (_charBalanceBasic == null)
        {
            return 0;
        }
        return _health * (_charBalanceBasic._health * GetLevelMultiply(_level));
    }
    public static float GetDodgeRate(float _dodgeRate, int _type, int _level)
    {
        CharBalanceBasic _charBalanceBasic = GetBasic(_type);
        if (_charBalanceBasic == null)
        {
            return 0;
        }
        return _dodgeRate * (_charBalanceBasic._dodgeRate * GetLevelMultiply(_level));
    }
    public static float GetCriticalRate(float _criticalRate, int _type, int _level)
    {
        CharBalanceBasic _charBalanceBasic = GetBasic(_type);
        if (_charBalanceBasic == null)
        {
            return 0;
        }
        return _criticalRate * (_charBalanceBasic._criticalRate * GetLevelMultiply(_level));
    }
    public static float GetCriticalEffectRate(float _criticalEffectRate, int _type, int _level)
    {
        CharBalanceBasic _charBalanceBasic = GetBasic(_type);
        if (_charBalanceBasic == null)
        {
            return 0;
        }
        return _criticalEffectRate * (_charBalanceBasic._criticalEffectRate * GetLevelMultiply(_level));

    }
    public static float GetDamageReduce(float _damageReduce, int _type, int _level)
    {
        CharBalanceBasic _charBalanceBasic = GetBasic(_type);
        if (_charBalanceBasic == null)
        {
            return 0;
        }
        return _damageReduce * (_charBalanceBasic._damageReduce * GetLevelMultiply(_level));
    }

    public static float GetLevelUpSuccessMultiply(CharLevelUpSuccessType _type)
    {
        LoadXML();

        // Big success and super success map to the two configured multipliers. Any other result
        // type multiplies by 1.
        if(_type == CharLevelUpSuccessType.CLUST_BIG_SUCCESS)
        {
            return _charBalanceBasicList._levelUpSuccess1Multiply;
        }
        else if(_type == CharLevelUpSuccessType.CLUST_SUPER_SUCCESS)
        {
            return _charBalanceBasicList._levelUpSuccess2Multiply;
        }

        return 1f;
    }
    /// <summary>
    /// The balance list defaults the game-over buff to code 6740001, 2 rounds and frequency 2 when
    /// the XML omits them.
    /// </summary>
    public static int GetGameOverBuffCode()
    {
        LoadXML();
        return _charBalanceBasicList._gameoverBuffCode;
    }
    public static int GetGameOverSubBuffCode()
    {
        LoadXML();
        return _charBalanceBasicList._gameoverSubBuffCode;
    }
    public static int GetGameOverBuffRound()
    {
        LoadXML();
        return _charBalanceBasicList._gameoverBuffRound;
    }

    public static int GetGameOverBuffFrequency()
    {
        LoadXML();
        return _charBalanceBasicList._gameoverBuffFrequency;
    }

    public static int GetDuelModeGameOverBuffCode()
    {
        LoadXML();
        return _charBalanceBasicList._dualmodeoverBuffCode;
    }

    public static int GetDuelModeGameOverSubBuffCode()
    {
        LoadXML();
        return _charBalanceBasicList._dualmodeoverSubBuffCode;
    }

    public static int GetDuelModeGameOverBuffRound()
    {
        LoadXML();
        return _charBalanceBasicList._dualmodeoverBuffRound;
    }

    public static int GetDuelModeGameOverBuffFrequency()
    {
        LoadXML();
        return _charBalanceBasicList._dualmodeoverBuffFrequency;
    }

    public static int GetArenaTournamentModeGameOverBuffCode()
    {
        LoadXML();
        return _charBalanceBasicList._arenatournamentmodeoverBuffCode;
    }

    public static int GetArenaTournamentModeGameOverSubBuffCode()
    {
        LoadXML();
        return _charBalanceBasicList._arenatournamentmodeoverSubBuffCode;
    }

    public static int GetArenaTournamentModeGameOverBuffRound()
    {
        LoadXML();
        return _charBalanceBasicList._arenatournamentmodeoverBuffRound;
    }

    public static int GetArenaTournamentModeGameOverBuffFrequency()
    {
        LoadXML();
        return _charBalanceBasicList._arenatournamentmodeoverBuffFrequency;
    }

    public static float GetDodgeReduceDamage()
    {
        LoadXML();
        return _charBalanceBasicList._reduceDamage;
    }

    public static float GetDodgeReduceEfficiency()
    {
        LoadXML();
        return _charBalanceBasicList._reduceEfficiency;
    }

    public static float GetTurnPassSeconds()
    {
        LoadXML();
        return _charBalanceBasicList._turnPassSeconds;
    }

    public static float GetCoolTimeEffectSeconds()
    {
        LoadXML();
        return _charBalanceBasicList._coolTimeEffectSec;
    }

    public static int GetFloatingIssueProcess()
    {
        LoadXML();
        return _charBalanceBasicList._floatingPointIssueProcess;
    }

    public static bool IsGameOverBuff(int _buffCode)
    {
        LoadXML();
        // Matches the main and sub game-over buff codes of normal mode and duel mode. A sub code
        // the XML leaves unset stays 0, so a buff code of 0 then returns true.
        if (_buffCode == _charBalanceBasicList._gameoverBuffCode || _buffCode == _charBalanceBasicList._gameoverSubBuffCode ||
            _buffCode == _charBalanceBasicList._dualmodeoverBuffCode || _buffCode == _charBalanceBasicList._dualmodeoverSubBuffCode)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The two find-creator costume limits default to 10000 and 30000 in the balance list unless
    /// the XML sets them.
    /// </summary>
    public static int GetFindCreatorCostumeValue()
    {
        LoadXML();
        return _charBalanceBasicList._findCreatorCostumeValue;
    }
    public static int GetFindCreatorCostumeIgnoreValue()
    {
        LoadXML();
        return _charBalanceBasicList._findCreatorCostumeIgnoreValue;
    }
    #endregion
}
