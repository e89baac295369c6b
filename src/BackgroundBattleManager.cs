/*
 * Runs repeated background battles, one entry per battle mode, on a persistent singleton, and
 * keeps the lowest clear turn per battle index. Inserting repeat data starts a coroutine that
 * counts the data's term down in real seconds and then sends a term-result request.
 * OnCompleteBackgroundBattleTermResultRequest either raises the repeat count and restarts the
 * countdown or, when IsAbleBackgroundBattle fails, sends a cancel request. Entries stay listed
 * until RemoveBackgroundBattleRepeatData or ReGameInit, which also stops this component's
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundBattleManager : MonoBehaviour
{
    private static BackgroundBattleManager _instance;
    Dictionary<int, int> _modeStageClearStateList = new Dictionary<int, int>(); // <battleIndex, clearTurn>

    List<BackgroundBattleRepeatData> _backgroundBattleRepeatData = new List<BackgroundBattleRepeatData>();

    public static BackgroundBattleManager Instance
    {
        get
        {
            // Created lazily: the first access builds a new GameObject and adds this component,
            // whose Awake then keeps it across scene loads.
            if (_instance == null)
            {
                GameObject newGameObject = new GameObject();
                if (newGameObject != null)
                {
                    newGameObject.name = "_BackgroundBattleRepeatManager";
                    _instance = newGameObject.AddComponent<BackgroundBattleManager>();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
        GameUtil.AddDontDestroyObject(gameObject);
    }

    public void ReGameInit()
    {
        // Countdowns are stopped before the data is cleared, so none keeps running for entries
        // that are no longer listed.
        StopAllCoroutines();

        _modeStageClearStateList.Clear();
        _backgroundBattleRepeatData.Clear();
    }

    public int GetClearTurnByBattleIndex(int _battleIndex)
    {
        int clearTurn = 0;
        // TryGetValue leaves 0 when the index is absent, so 0 means no recorded clear.
        _modeStageClearStateList.TryGetValue(_battleIndex, out clearTurn);

        return clearTurn;
    }

    public bool IsLiveBackgroundBattle()
    {
        for (int i = 0, end = _backgroundBattleRepeatData.Count; i < end; ++i)
        {
            // An entry whose end type is still NONE is still repeating.
            if (_backgroundBattleRepeatData[i].GetEndType() == BackgroundBattleEndType.NONE)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsEndTypeBackgoundBattleByReward()
    {
        for (int i = 0, end = _backgroundBattleRepeatData.Count; i < end; ++i)
        {
            // Only finished entries count, and one qualifies when it has gathered at least one
            // reward.
            if (_backgroundBattleRepeatData[i].GetEndType() == BackgroundBattleEndType.NONE)
            {
                continue;
            }

            if (_backgroundBattleRepeatData[i].GetRepeatResultList().Count != 0)
            {
                return true;
            }
        }

        return false;
    }

    public void SetClearTurnByBattleIndex(int _battleIndex, int _turnCount)
    {
        // A zero battle index or zero turn count is ignored, matching the 0 that
        // GetClearTurnByBattleIndex returns for no record.
        if (_battleIndex == 0)
        {
            return;
        }

        if (_turnCount == 0)
        {
            return;
        }

        if (!_modeStageClearStateList.ContainsKey(_battleIndex))
        {
            _modeStageClearStateList.Add(_battleIndex, _turnCount);
        }
        else
        {
            int clearTurn = 0;
            _modeStageClearStateList.TryGetValue(_battleIndex, out clearTurn);

            // 턴이 낮을 수록 클리어를 잘한 것이기 때문에 낮은 턴으로 최신화를 시킴.
            if (clearTurn > _turnCount)
            {
                // E.g. a stored 5 with a new 3 becomes 3, while a new 7 keeps 5.
                _modeStageClearStateList[_battleIndex] = _turnCount;
            }
        }
    }

    public void InsertBackgroundBattleRepeatDataList(BackgroundBattleRepeatData _data)
    {
        if (_data == null)
        {
            return;
        }

        // One entry per mode type: a second insert for the same mode is logged and dropped, and
        // because finished entries are not removed here, a finished one still blocks its mode
        // until RemoveBackgroundBattleRepeatData is called.
        for(int i=0, max = _backgroundBattleRepeatData.Count; i < max; ++i)
        {
            if (_backgroundBattleRepeatData[i].GetModeType() == _data.GetModeType())
            {
                GameUtil.Log("Already BackgroundBattle Repeat Mode"+_data.GetModeType());
                return;
            }
        }
        
        _backgroundBattleRepeatData.Add(_data);
        // Started by method name; ReGameInit's StopAllCoroutines also stops it.
        StartCoroutine("BackgroundBattleProcess", _data);
    }

    public BackgroundBattleRepeatData GetBackgroundBattleRepeatDataByMode(int _modeType)
    {
        for(int i=0, max = _backgroundBattleRepeatData.Count; i < max; ++i)
        {
            if (_backgroundBattleRepeatData[i].GetModeType() == _modeType)
            {
                return _backgroundBattleRepeatData[i];
            }
        }

        return null;
    }
    
    public void RemoveBackgroundBattleRepeatData(BackgroundBattleRepeatData _data)
    {
        _backgroundBattleRepeatData.Remove(_data);
    }

    IEnumerator BackgroundBattleProcess(BackgroundBattleRepeatData _data)
    {
        if (_data == null)
        {
            yield break;
        }

        // The countdown is a local copy of the term, so each restart waits the full term again;
        // e.g. a term of 60 sends the request after about 60 one-second waits.
        int _remainSec = _data.GetTermSec();
        
        while (true)
        {
            // Checked before every wait, so setting an end type stops the countdown within about a
            // second without a request.
            if (_data.GetEndType() != BackgroundBattleEndType.NONE)
            {
                yield break;
            }

            if (_remainSec <= 0)
            {
                BackgroundBattleRewardRequest(_data);
                yield break;
            }

            // Realtime waits are not affected by Time.timeScale.
            yield return new WaitForSecondsRealtime(1.0f);

            --_remainSec;
        }
    }

    private void BackgroundBattleRewardRequest(BackgroundBattleRepeatData _data)
    {
        if (_data == null)
        {
            return;
        }

        WebServerModule.instance.Request(new BackgroundBattleTermResultRequest(_data, null));
    }

    public void OnCompleteBackgroundBattleTermResultRequest(BackgroundBattleRepeatData _data)
    {
        if (_data == null)
        {
            return;
        }
        
        // These end types finish the repeat with no further request; any other value, NONE
        // included, goes on to the availability check.
        switch (_data.GetEndType())
        {
            case BackgroundBattleEndType.BBET_NOT_SUPPORT:
            case BackgroundBattleEndType.BBET_MODE_CLOSE:
            case BackgroundBattleEndType.BBET_ENOUGH_AP:
            case BackgroundBattleEndType.BBET_COMPLETE_COUNT:
            case BackgroundBattleEndType.BBET_FULL_INVENTORY:
            case BackgroundBattleEndType.BBET_USER_CANCLE:
                break;
            default:
                if (IsAbleBackgroundBattle(_data))
                {
                    // The count is raised before the next countdown, so the next availability
                    // check compares the raised value with the maximum.
                    _data.IncrementRepeatCount();
                    StartCoroutine("BackgroundBattleProcess", _data);
                }
                else
                {
                    WebServerModule.instance.Request(new BackgroundBattleCancelRequest(_data, null));
                }
                break;
        }
    }

    /// <summary>
    /// Checks run in order and the first failure records its end type on the data before returning
    /// false, which the caller follows with a cancel request.
    /// </summary>
    private bool IsAbleBackgroundBattle(BackgroundBattleRepeatData _data)
    {
        if (_data == null)
        {
            return false;
        }

        if (!BackgroundBattleInfoData.IsAbleBackgroundBattleMode(_data.GetModeType()))
        {
            _data.SetEndType(BackgroundBattleEndType.BBET_NOT_SUPPORT);
            return false;
        }

        // E.g. current 10 with maximum 10 ends with BBET_COMPLETE_COUNT.
        if (_data.GetCurrentRepeatCount() >= _data.GetMaxRepeatCount())
        {
            _data.SetEndType(BackgroundBattleEndType.BBET_COMPLETE_COUNT);
            return false;
        }

        // The inventory check runs only when InventoryMaxCheckManager.instance exists.
        if(InventoryMaxCheckManager.instance && !InventoryMaxCheckManager.instance.IsAbleBackgroundBattleStart())
        {
            _data.SetEndType(BackgroundBattleEndType.BBET_FULL_INVENTORY);
            return false;
        }
        
        switch ((BattleModeType)_data.GetModeType())
        {
            case BattleModeType.BATTLE_MODE_EVENT_DUNGEON:
                if (_data.GetSpecialModeBattleBasic() != null && !EventDateManager.IsEventCheckByTypeAndCode((int)EventPeriodType.EVENT_TYPE_DIRECT, (uint)_data.GetSpecialModeBattleBasic()._index))
                {
                    _data.SetEndType(BackgroundBattleEndType.BBET_MODE_CLOSE);
                    return false;
                }
                break; 
            case BattleModeType.BATTLE_MODE_GROWTH_DUNGEON:
                // The growth dungeon closes when both today's remaining time and the event's
                // remaining time are zero; otherwise a stage whose tab index is not today's week
                // stays open only while the event time is nonzero.
                if (GlobalDateManager.GetTodayRemainSeconds() == 0 && EventDateManager.GetEventGrowthDungeonLowRemainSec() == 0)
                {
                    _data.SetEndType(BackgroundBattleEndType.BBET_MODE_CLOSE);
                    return false;
                }

                    if(_data.GetSpecialModeBattleBasic() != null)
                    { 
                           if (_data.GetSpecialModeBattleBasic()._tabIndex != GlobalDateManager.GetTodayWeek())
                           {
                                    if(EventDateManager.GetEventGrowthDungeonLowRemainSec() == 0)
                                    {
                                    _data.SetEndType(BackgroundBattleEndType.BBET_MODE_CLOSE);
                                    return false;
                                    }
                           }           
                    }
                         break;
        }

        return true;
    }
}
