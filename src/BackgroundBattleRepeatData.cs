/*
 * Holds one background repeat: battle mode, stage index, current and maximum repeat counts, term
 * length, end type, and the rewards gathered so far. AddRepeatResult folds rewards into a
 * dictionary keyed by a long built from the reward type plus either equipment type and star or the
 * type again and the code, so rewards with equal keys add into one entry. The plus and minus
 * methods keep the current count between 1 and the maximum, while the other count setters apply no
 * bounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackgroundBattleRepeatData
{
    int _modeType; // BattleModeType

    int _index; // 스테이지들의 인덱스 번호 SpecialModeBattleTable.index[i]

	int _maxRepeatCount;
	int _currentRepeatCount;
	int _termSec;
    BackgroundBattleEndType _type;

    /// <summary>
    /// Cached by GetSpecialModeBattleBasic; stays null for modes without a special mode type.
    /// </summary>
    SpecialModeBattleBasic _basic = null;

    int _refundCount;

    // 결과용
    Dictionary<long, BattleRewardBasic> _resultDictionary = new Dictionary<long, BattleRewardBasic>();

    public BackgroundBattleRepeatData(int _modeType, int _index, int _maxRepeatCount, int _currentRepeatCount, int _repeatSec)
    {
        this._modeType = _modeType;
        this._index = _index;

        this._maxRepeatCount = _maxRepeatCount;
        this._currentRepeatCount = _currentRepeatCount;
        _termSec = _repeatSec;

        // A new repeat starts as NONE, which the manager treats as still running.
        _type = BackgroundBattleEndType.NONE;
    }

    public int GetModeType()
    {
        return _modeType;
    }

    public int GetIndex()
    {
        return _index;
    }

    public int GetMaxRepeatCount()
    {
        return _maxRepeatCount;
    }
    public int GetCurrentRepeatCount()
    {
        return _currentRepeatCount;
    }

    public void SetMaxRepeatCount(int _count)
    {
        _maxRepeatCount = _count;
    }

    public void IncrementRepeatCount()
    {
        ++_currentRepeatCount;
    }
    public void RestoreRepeatCount()
    {
        // Decrements with no lower bound.
        --_currentRepeatCount;
    }

    public void SetCurrentRepeatCount(int _count)
    {
        _currentRepeatCount = _count;
    }

    public void SetExceptionCount()
    {
        // Raising the count to the maximum makes the manager's next availability check end the
        // repeat with BBET_COMPLETE_COUNT.
        _currentRepeatCount = _maxRepeatCount;
    }

    public void SetEndType(BackgroundBattleEndType _type)
    {
        this._type = _type;
    }

    public BackgroundBattleEndType GetEndType()
    {
        return _type;
    }

    public SpecialModeBattleBasic GetSpecialModeBattleBasic()
    {
        // Only three modes map to a special mode type; others return null without caching. A null
        // lookup result is not cached either, so the lookup repeats on the next call.
        if (_basic == null)
        {
            SpecialModeType specialBattletype = SpecialModeType.NONE;
            switch ((BattleModeType)_modeType)
            {
                case BattleModeType.BATTLE_MODE_RUNE_DUNGEON:
                    specialBattletype = SpecialModeType.SMT_RUNE;
                    break;
                case BattleModeType.BATTLE_MODE_EVENT_DUNGEON:
                    specialBattletype = SpecialModeType.SMT_EVENT;
                    break;
                case BattleModeType.BATTLE_MODE_GROWTH_DUNGEON:
                    specialBattletype = SpecialModeType.SMT_GROWTH;
                    break;
                default:
                    return null;
            }

            _basic = SpecialModeData.GetBattleBasicByTypeAndIndex(specialBattletype, _index);
        }

        return _basic;
    }

    public int GetTermSec()
    {
        return _termSec;
    }

    public void SetRefundCount(int _count)
    {
        // The stored count is overwritten, but the reward below is added on every call, so two
        // calls put both counts into the ticket entry.
        _refundCount = _count;

        // Rune dungeon tickets unless the mode is the costume dungeon; both ticket types fall in
        // AddRepeatResult's code-keyed group.
        int elementType = (int)ElementType.ET_RUNE_DUNGEON_TICKET;
        if(_modeType == (int)BattleModeType.BATTLE_MODE_COSTUME_DUNGEON)
        {
            elementType = (int)ElementType.ET_COSTUME_DUNGEON_TICKET;
        }
        RandomGoodsBasic reward = new RandomGoodsBasic();
        reward._type = elementType;
        reward._count = _refundCount;

        AddRepeatResult(reward);
    }

    public void AddRepeatResult(RandomGoodsBasic _reward)
    {
        // The type fills the digits from 10^16 up; e.g. a type value of 3 starts the key at
        // 30000000000000000 before per-type parts are added.
        long rewardKey = _reward._type * 10000000000000000;
        int rewardCount = 0;
        int rewardMagic1 = 0;
        int rewardMagic2 = 0;

        EquipmentBasic equipmentBasic = null;
        
        switch ((ElementType)_reward._type)
        {
            case ElementType.ET_EQUIP:
                {
                    equipmentBasic = EquipmentInfoData.GetEquipmentByCode(_reward._code);

                    if (equipmentBasic == null)
                    {
                        // Unknown equipment codes, or ones without main data, are not recorded at
                        // all.
                        return;
                    }

                    EquipMainBasic mainBasic = equipmentBasic._mainBasic;
                    if (mainBasic == null)
                    {
                        return;
                    }

                    // Equip type times 100 plus star, so different equipment codes with the same
                    // type and star share one entry; e.g. equip type 2 with star 5 adds 205.
                    rewardKey += (mainBasic._equipType * 100);
                    rewardKey += mainBasic._star;

                    rewardCount = _reward._count;
                }
                break;
            case ElementType.ET_CHAR:
                {
                    // Characters add the character type times 10^10 plus the code and count one
                    // per call, so the same character received twice gives a count of 2.
                    rewardKey += ((int)ElementType.ET_CHAR * 10000000000);
                    rewardKey += _reward._code;

                    rewardCount = 1;
                }
                break;
            case ElementType.ET_CASH:
            case ElementType.ET_DUELSWORD:
            case ElementType.ET_RANDOM_BOX:
            case ElementType.ET_RESOURCES:
            case ElementType.ET_GOLD:
            case ElementType.ET_JEWELRY:
            case ElementType.ET_ESCORTSTONE:
            case ElementType.ET_ENERGY:
            case ElementType.ET_MOVEMENT:
            case ElementType.ET_MEDAL:
            case ElementType.ET_HONORPOINT:
            case ElementType.ET_ARENASWORD:
            case ElementType.ET_EXP:
            case ElementType.ET_NEWSTAR_DUELSWORD:
            case ElementType.ET_MONSTER_HORN:
            case ElementType.ET_EX_REFUND_MOMENT:
            case ElementType.ET_EX_REFUND_GROWTH_DAILYWIN:
            case ElementType.ET_COSTUME_DUNGEON_TICKET:
            case ElementType.ET_RUNE_DUNGEON_TICKET:
                {
                    // Same scheme with the reward's own count; e.g. type 3, code 7, count 50 gives
                    // 30000000000000000 + 30000000000 + 7 = 30000030000000007, with 50 added per
                    // call.
                    rewardKey += _reward._type * 10000000000;
                    rewardKey += _reward._code;

                    rewardCount = _reward._count;
                }
                break;
            // Tier types and any type not listed above (the refund's dungeon tickets are) keep only
            // the type part of the key and a count of 0. Repeated ones merge into one entry that
            // does not grow.
            case ElementType.ET_EX_ARENA_TIER:
                break;
            case ElementType.ET_EX_DUEL_TIER:
                break;
            case ElementType.ET_EX_NEW_STAR_DUEL_TIER:
                break;
        }

        if (!_resultDictionary.ContainsKey(rewardKey))
        {
            _resultDictionary.Add(rewardKey, new BattleRewardBasic(_reward._type,
                                                                   _reward._code,
                                                                   rewardCount,
                                                                   equipmentBasic,
                                                                   rewardMagic1,
                                                                   rewardMagic2));
        }
        else
        {
            // An existing entry keeps the code and equipment basic it was created with, and only
            // its values grow; the magic values are always 0 in this method, so in effect only the
            // count changes.
            _resultDictionary[rewardKey]._count += rewardCount;
            _resultDictionary[rewardKey]._magicValue1 += rewardMagic1;
            _resultDictionary[rewardKey]._magicValue2 += rewardMagic2;
        }       
    }
    
    public Dictionary<long, BattleRewardBasic> GetRepeatResultList()
    {
        return _resultDictionary;
    }

    public bool IsAbleMinusRepeatCount()
    {
        // True only above 1, so MinusRepeatOptionCount never takes the count below 1.
        if (1 < _currentRepeatCount)
        {
            return true;
        }

        return false;
    }

    public void MinusRepeatOptionCount(int _count)
    {
        if (IsAbleMinusRepeatCount())
        {
            // E.g. current 5 minus 10 clamps to 1.
            _currentRepeatCount = Mathf.Max(1, _currentRepeatCount - _count);
        }
    }

    public bool IsAblePlusRepeatCount()
    {
        if (_currentRepeatCount < _maxRepeatCount)
        {
            return true;
        }

        return false;
    }

    public void PlusRepeatOptionCount(int _count)
    {
        if (IsAblePlusRepeatCount())
        {
            // E.g. current 8, maximum 10, plus 5 clamps to 10; at the maximum nothing changes.
            _currentRepeatCount = Mathf.Min(_maxRepeatCount, _currentRepeatCount + _count);
        }
    }
}
