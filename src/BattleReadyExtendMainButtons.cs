/*
 * Sets up the battle-ready screen's main button bar for the current battle mode and tracks which
 * of its buttons is selected. SetMainButtons asks BattlePlayManager which mode is running, shows
 * or hides each button for that mode, then lines up the visible ones starting at _startPosition in
 * steps of _nextPosition. SetButtonSelect marks the button that matches a BattleReadyState and
 * shows the extra main-state buttons again where the mode allows them. It also turns every button
 * collider off, and a coroutine turns them back on after 0.2 seconds. The save and revert buttons
 * of the duel, territorial and guild war deck modes are enabled according to
 * CharDeckManager.IsDeckChange().
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleReadyExtendMainButtons : MonoBehaviour
{
    /// <summary>
    /// 자식 버튼 오브젝트셋
    /// </summary>
    public Transform[] _transformButtons;
    /// <summary>
    /// 선택 버튼을 위한 버튼 오브젝트셋
    /// </summary>
    public GameObject[] _objectSelectedButtons;
    /// <summary>
    /// SetMainButtons turns these objects on and off for each mode. SetButtonSelect compares them
    /// with the button for the current state, and sends SetCostCheck to _objectCharChange and
    /// _objectFriend.
    /// </summary>
    public GameObject _objectCharChange;
    public GameObject _objectSequence;
    public GameObject _objectSetEffect;
    public GameObject _objectFriend;        
    public GameObject _objectCustomBatch;
    public GameObject _objectSaveDeck;              // 덱 저장 버튼
    public GameObject _objectStartButton;           // 시작 버튼
    public GameObject _objectDuelDeckSave;
    public GameObject _objectDuelDeckRevert;
    public GameObject _objectTerritorialDefenceSave;
    public GameObject _objectTerritorialDefenceRevert;
    public GameObject _objectGuildwarDefenceSave;
    public GameObject _objectGuildwarDefenceRevert;
    public GameObject _objectAutoDeckBatchButton;    // 자동 배치 버튼
    public GameObject _objectBattleRepeatButton;     // 자동 반복 버튼
    public GameObject _objectPartyRaidRefreshButton; // 파티레이드 갱신 버튼
    /// <summary>
    /// _startPosition is the local position of the first visible entry of _transformButtons.
    /// _nextPosition is added once for each visible button placed after it.
    /// </summary>
    public Vector3 _startPosition;
    public Vector3 _nextPosition;   

    void SetMainButtons()
    {
        // SetDisable true is sent before the mode branches. Only the territorial defence allocate
        // branch sends false afterwards.
        gameObject.SendMessage("SetDisable", true);

        // This if stands on its own, outside the else-if chain that follows. Its settings hold
        // unless a branch of that chain also matches and sets the same objects again.
        if (BattlePlayManager.IsCampaignBattleModeAllSeason())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectFriend.SetActive(true);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectBattleRepeatButton.SetActive(true);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
        }
        // From here on the first matching mode wins. If no mode matches, every button keeps its
        // previous active state, but the layout loop below still runs.
        if (BattlePlayManager.IsCampaignSpinoffBattleMode())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectFriend.SetActive(false);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectBattleRepeatButton.SetActive(true);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);

        }
        else if (BattlePlayManager.IsTerritorialExpansion())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectFriend.SetActive(false);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
        }

        else if (BattlePlayManager.IsEscortMode())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectFriend.SetActive(true);
            _objectCustomBatch.SetActive(false);
            _objectSaveDeck.SetActive(false);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);

        }
        else if (BattlePlayManager.IsArena())
        {
            _objectCharChange.SetActive(false);
            _objectSequence.SetActive(false);
            _objectSetEffect.SetActive(false);
            _objectFriend.SetActive(false);
            _objectCustomBatch.SetActive(false);
            _objectSaveDeck.SetActive(false);
            _objectStartButton.SetActive(false);
            _objectAutoDeckBatchButton.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
        }
        else if(BattlePlayManager.IsSpecialTotalMode())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectFriend.SetActive(true);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
        }
        else if (BattlePlayManager.IsDuelBattleSettingMode() || BattlePlayManager.IsNewStarDuelSettingMode())
        {
            _objectDuelDeckRevert.SetActive(true);
            _objectDuelDeckSave.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectStartButton.SetActive(false);
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectFriend.SetActive(false);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectBattleRepeatButton.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
            OnUpdateDuelDeckButton();

        }
        else if (BattlePlayManager.IsTerritorialDefenceRelocate())
        {
            _objectSequence.SetActive(true);
            _objectTerritorialDefenceSave.SetActive(true);
            _objectTerritorialDefenceRevert.SetActive(true);
            _objectCharChange.SetActive(false);
            _objectSetEffect.SetActive(false);
            _objectFriend.SetActive(false);
            _objectCustomBatch.SetActive(false);
            _objectSaveDeck.SetActive(false);
            _objectStartButton.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectAutoDeckBatchButton.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);

            OnUpdateTerritoryDeckButton();
        }
        else if(BattlePlayManager.IsDevilCastleMode())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectFriend.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
        }
        else if (BattlePlayManager.IsGuildDeckSetting())
        {
            // Guild deck setting shows the guild war save and revert buttons in place of start,
            // and then sets their enable state from the deck-change check.
            _objectGuildwarDefenceSave.SetActive(true);
            _objectGuildwarDefenceRevert.SetActive(true);
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectCustomBatch.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectDuelDeckRevert.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectStartButton.SetActive(false);
            _objectFriend.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);

            OnUpdateGuildWarDeckButton();
        }
        else if (BattlePlayManager.IsGuildWar())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectFriend.SetActive(false);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectBattleRepeatButton.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
        }                        
        else if (BattlePlayManager.IsTerritorialDefenceAllocate())
        {
            // Unlike relocate, allocate also shows character change, set effect, custom batch and
            // save deck. OnUpdateTerritoryDeckButton also keeps save enabled here whether or not
            // the deck changed.
            _objectSequence.SetActive(true);
            _objectCharChange.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectTerritorialDefenceSave.SetActive(true);
            _objectTerritorialDefenceRevert.SetActive(true);
            _objectFriend.SetActive(false);
            _objectStartButton.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectAutoDeckBatchButton.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
            OnUpdateTerritoryDeckButton();
            gameObject.SendMessage("SetDisable", false);             // Territory의 하우스 변경은 활성화 되어 있어선 안된다!
        }
        else if (BattlePlayManager.IsWorldBossOrTraing())
        {
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectFriend.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
            _objectPartyRaidRefreshButton.SetActive(false);
        }
        else if(BattlePlayManager.IsPartyRaidMode())
        {
            // Party raid is the only mode in which SetMainButtons shows the refresh button.
            _objectStartButton.SetActive(true);
            _objectStartButton.SendMessage("SetButton");
            _objectCharChange.SetActive(true);
            _objectSequence.SetActive(true);
            _objectSetEffect.SetActive(true);
            _objectCustomBatch.SetActive(true);
            _objectSaveDeck.SetActive(true);
            _objectAutoDeckBatchButton.SetActive(true);
            _objectPartyRaidRefreshButton.SetActive(true);
            _objectFriend.SetActive(false);
            _objectBattleRepeatButton.SetActive(false);
            _objectDuelDeckSave.SetActive(false);
            _objectDuelDeckRevert.SetActive(false);
            _objectTerritorialDefenceSave.SetActive(false);
            _objectTerritorialDefenceRevert.SetActive(false);
            _objectGuildwarDefenceSave.SetActive(false);
            _objectGuildwarDefenceRevert.SetActive(false);
        }

        // Visible buttons are stacked with no gaps. For example, with a start of (0,0,0), a step
        // of (0,-60,0) and buttons 0, 2 and 3 active, they land at y = 0, -60 and -120, and button
        // 1 is left where it was.
        Vector3 _currentPosition = _startPosition;

        for (int i = 0; i < _transformButtons.Length; i++)
        {
            // activeSelf checks only the button's own flag, so the layout is decided by the
            // SetActive calls above even when a parent is inactive.
            if (_transformButtons[i].gameObject.activeSelf)
            {
                _transformButtons[i].localPosition = _currentPosition;
                _currentPosition += _nextPosition;
            }
        }
    }

    void SetButtonSelect(BattleReadyState _state)
    {
        // Colliders go off first, so taps during the next 0.2 seconds reach none of the main
        // buttons.
        SetAllButtonColliderEnable(false);

        // These three buttons are hidden in every state, and only the BRS_MAIN case can show them
        // again.
        _objectAutoDeckBatchButton.SetActive(false);
        _objectBattleRepeatButton.SetActive(false);
        _objectPartyRaidRefreshButton.SetActive(false);

        int button_count = 0;
        // 누른 서브버튼을 활성화 시키고
        // 서브버튼이 활성화됐을때 내부 버튼에 대한 선택 정보를 셋팅한다.
        // 정보에 맞게..
        GameObject _goCheck = null;
        // Any state not listed here leaves _goCheck null, so every active button then receives
        // SetSelected false.
        switch (_state)
        {
            case BattleReadyState.BRS_MAIN:
                _goCheck = _objectStartButton;
                // Territorial relocate, territorial defence allocate and arena never show
                // auto-batch, which matches their SetMainButtons branches.
                if (!BattlePlayManager.IsTerritorialDefenceRelocate() && !BattlePlayManager.IsTerritorialDefenceAllocate() && !BattlePlayManager.IsArena())
                {
                    _objectAutoDeckBatchButton.SetActive(true);
                }
                if(BattlePlayManager.IsPartyRaidMode())
                {
                    _objectPartyRaidRefreshButton.SetActive(true);
                }

                // The repeat button depends only on the AppMonitor level being battle result and
                // on BattleRepeatManager supporting repeat play, not on which SetMainButtons
                // branch ran.
                if (AppMonitor.instance.GetCurrentLevel() == (int)AppMonitorLevel.AML_BATTLE_RESULT && BattleRepeatManager.IsSupportRepeatPlayMode())
                {
                    _objectBattleRepeatButton.SetActive(true);
                }
                break;
            case BattleReadyState.BRS_CHAR_CHANGE:
            case BattleReadyState.BRS_CHAR_CHANGE_DECK_OUT:
            case BattleReadyState.BRS_CHAR_CHANGE_SELECT:
                _goCheck = _objectCharChange;
                break;
            case BattleReadyState.BRS_CHAR_SEQUENCE:
                _goCheck = _objectSequence;
                break;
            case BattleReadyState.BRS_SET_EFFECT:
                _goCheck = _objectSetEffect;
                break;
            case BattleReadyState.BRS_FRIEND_CHANGE:
            case BattleReadyState.BRS_FRIEND_CHANGE_SELECT:
                _goCheck = _objectFriend;
                break;
            case BattleReadyState.BRS_SAVE_DECK_SELECT:
                _goCheck = _objectSaveDeck;
                break;
            case BattleReadyState.BRS_CUSTOM_BATCH_SELECT:
                _goCheck = _objectCustomBatch;
                break;
        }

        for (; button_count < _objectSelectedButtons.Length; button_count++)
        {
            // Inactive buttons are skipped and keep whatever selected state they last received.
            if (_objectSelectedButtons[button_count].activeInHierarchy == false)
                continue;
            if (_objectSelectedButtons[button_count] == _goCheck)
                _objectSelectedButtons[button_count].SendMessage("SetSelected", true);
            else
                _objectSelectedButtons[button_count].SendMessage("SetSelected", false);
        }

        // The cost-check flag is true only in BRS_MAIN and false in every other state.
        if (_objectCharChange.activeInHierarchy)
        {
            // 선택을 시작할때만 Cost check를 한다
            _objectCharChange.SendMessage("SetCostCheck", _state == BattleReadyState.BRS_MAIN);
        }

        if (_objectFriend.activeInHierarchy)
        {
            // 선택을 시작할때만 Cost check를 한다
            _objectFriend.SendMessage("SetCostCheck", _state == BattleReadyState.BRS_MAIN);
        }
    }

    /// <summary>
    /// Entries that are null or have no Collider are skipped. Disabling also schedules the
    /// re-enable, so callers never need to turn the colliders back on themselves.
    /// </summary>
    void SetAllButtonColliderEnable(bool _enabled)
    {
        for (int i = 0; i < _transformButtons.Length; i++)
        {
            if (_transformButtons[i] == null)
                continue;
            if (_transformButtons[i].GetComponent<Collider>() == null)
                continue;
            _transformButtons[i].GetComponent<Collider>().enabled = _enabled;
        }
        // Only the disable path starts the coroutine. The coroutine calls back with true, which
        // starts no new coroutine, so the cycle ends there. Each disable starts its own timer:
        // calls at 0 s and 0.1 s turn the colliders back on at 0.2 s, and again at 0.3 s.
        if (!_enabled)
        {
            // The coroutine is started by name, so this string must match the ColliderAutoEnable
            // method name exactly.
            StartCoroutine("ColliderAutoEnable");
        }
    }
    /// <summary>
    /// Shows the start button and has it set itself up, the same two steps the playable-mode
    /// branches of SetMainButtons perform.
    /// </summary>
    void SetStartButton()
    {
        _objectStartButton.SetActive(true);
        _objectStartButton.SendMessage("SetButton");
    }

    IEnumerator ColliderAutoEnable()
    {
        // WaitForSeconds runs on scaled time, so with Time.timeScale at 0 the colliders stay
        // disabled until time runs again.
        yield return new WaitForSeconds(0.2f);
        SetAllButtonColliderEnable(true);
    }
    /// <summary>
    /// The duel save and revert buttons are enabled only when CharDeckManager reports a deck
    /// change, and save is also shown as selected in that case. IsDeckChange is queried anew for
    /// each message.
    /// </summary>
    void OnUpdateDuelDeckButton()
    {
        _objectDuelDeckRevert.SendMessage("SetButtonEnable", CharDeckManager.IsDeckChange());
        _objectDuelDeckSave.SendMessage("SetButtonEnable", CharDeckManager.IsDeckChange());
        _objectDuelDeckSave.SendMessage("SetSelected", CharDeckManager.IsDeckChange());
    }
    /// <summary>
    /// Revert always follows the deck-change check, while the save button's rule depends on whether
    /// the mode is relocate or allocate.
    /// </summary>
    void OnUpdateTerritoryDeckButton()
    {
        _objectTerritorialDefenceRevert.SendMessage("SetButtonEnable", CharDeckManager.IsDeckChange());
        if(BattlePlayManager.IsTerritorialDefenceRelocate())
        {   // 재배치시일때만 변경값 체크하고 초기화를 한다.
            _objectTerritorialDefenceSave.SendMessage("SetButtonEnable", CharDeckManager.IsDeckChange());
            _objectTerritorialDefenceSave.SendMessage("SetSelected", CharDeckManager.IsDeckChange());
        }
        else
        {   // 배치시는 무조건 배치가 가능함 (빈값으로 초기화 가능)
            _objectTerritorialDefenceSave.SendMessage("SetButtonEnable", true);
            _objectTerritorialDefenceSave.SendMessage("SetSelected", true);
        }        

    }
    /// <summary>
    /// Works the same way as the duel version, using the guild war save and revert buttons.
    /// </summary>
    void OnUpdateGuildWarDeckButton()
    {
        _objectGuildwarDefenceRevert.SendMessage("SetButtonEnable", CharDeckManager.IsDeckChange());
        _objectGuildwarDefenceSave.SendMessage("SetButtonEnable", CharDeckManager.IsDeckChange());
        _objectGuildwarDefenceSave.SendMessage("SetSelected", CharDeckManager.IsDeckChange());
    }

}
