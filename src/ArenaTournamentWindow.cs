using System.Collections;
using UnityEngine;

/// <summary>
/// The tournament screen, opened from the arena: the user's entry, the cheers, the group strip and
/// the bracket of the chosen group; the user's own match through its wait room, and the watching of
/// another pair's match. Its own script is not in the first commit: this receives the messages that
/// the strip, the bracket, their buttons and the tournament requests send it.
/// </summary>
public class ArenaTournamentWindow : MonoBehaviour
{
    public GameObject _objectGroupItemList;
    public GameObject _objectMatchInfoContain;
    public GameObject _objectPlayerInfoContain;
    public GameObject _objectCheerStatusButton;
    public GameObject _objectPrevCheerRewardInfo;
    public GameObject _objectUpperRoundAdvanceWindow;
    public GameObject _objectMatchDetailInfoWindow;

    public GameObject _objectWaitRoom;
    public UILabel _labelEnemyName;
    public GameObject _objectEnemyEnter;

    public GameObject _objectObserverRoom;
    public UILabel _labelObserverName1;
    public GameObject _objectObserverEnter1;
    public UILabel _labelObserverName2;
    public GameObject _objectObserverEnter2;

    /// <summary>
    /// Seconds between two match requests while the server has not paired the match yet.
    /// </summary>
    public float _matchRequestDelay = 1f;

    private uint _enemyOwnerIndex = 0;
    private int _matchRequestCount = 0;
    private ArenaTournamentMatchInfo _observerMatchInfo;
    private bool _isObserverEnter = false;

    void OnEnable()
    {
        WebServerModule.instance.Request(new ArenaTournamentCheerInfoRequest(OnCompleteCheerInfo));
    }

    void OnCompleteCheerInfo()
    {
        _objectPlayerInfoContain.SendMessage("SetData");
        _objectCheerStatusButton.SendMessage("SetButton");
        _objectPrevCheerRewardInfo.SendMessage("SetInfo");
        ShowUpperRoundAdvance();

        // The strip selects its default group as it starts, and again each time the screen opens.
        if (_objectGroupItemList.activeSelf)
        {
            _objectGroupItemList.SendMessage("Initialize");
        }
        else
        {
            _objectGroupItemList.SetActive(true);
        }
    }

    void ShowUpperRoundAdvance()
    {
        if (ArenaTournamentManager.IsUpperRoundAdvance)
        {
            _objectUpperRoundAdvanceWindow.SetActive(true);
            _objectUpperRoundAdvanceWindow.SendMessage("SetTitle", ArenaTournamentData.GetRoundTitleByWinCount(ArenaTournamentManager.ArenaTournamentInfo.WinCount));
        }
    }

    void OnSelectGroup(ArenaTournamentSelectGroupData _data)
    {
        _objectMatchInfoContain.SendMessage("SetInfo", _data);
    }

    void OnCompleteCheerRefreshUI()
    {
        _objectGroupItemList.SendMessage("RefreshItemList");
        _objectCheerStatusButton.SendMessage("SetButton");
    }

    void OnRequestFailed()
    {
        ShowMessage(1964);
    }

    void ShowMessage(int _textIndex)
    {
        if (FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(_textIndex), null, MsgBoxType.MSG_SHADOW_OK));
        }
    }

    /// <summary>
    /// The user's match of the current step: enters its wait room.
    /// </summary>
    public void OnClickMatch()
    {
        _isObserverEnter = false;
        if (!ArenaTournamentManager.IsPossibleMatchReady())
        {
            return;
        }

        ArenaTournamentInfo _info = ArenaTournamentManager.ArenaTournamentInfo;
        WebServerModule.instance.Request(new ArenaTournamentMatchWaitRoomEnterRequest(gameObject, _info.WinCount, _info.GroupIndex, 1, OnCompleteWaitRoomEnter));
    }

    void SetEnemyOwnerIndex(uint _ownerIndex)
    {
        _enemyOwnerIndex = _ownerIndex;
    }

    void SetOwnerEnterFlag(int _enterFlag)
    {
        _objectObserverEnter1.SetActive(_enterFlag == 1);
    }

    /// <summary>
    /// The opponent in the wait room, or the second player of the watched match.
    /// </summary>
    void SetEnemyEnterFlag(int _enterFlag)
    {
        (_isObserverEnter ? _objectObserverEnter2 : _objectEnemyEnter).SetActive(_enterFlag == 1);
    }

    void OnCompleteWaitRoomEnter()
    {
        SetEnemyName();
        _objectWaitRoom.SetActive(true);
        _matchRequestCount = 0;
        StartCoroutine("RequestMatch");
    }

    /// <summary>
    /// The wait room's opponent by name, or by owner index until a bracket reply lists the player.
    /// </summary>
    void SetEnemyName()
    {
        GamePlayerInfoCardBasic _cardBasic = GamePlayerInfoManager.GetPlayerInfoCardByIndex(_enemyOwnerIndex);
        _labelEnemyName.text = _cardBasic != null ? _cardBasic._name : _enemyOwnerIndex.ToString();
    }

    void OnCompleteEntryInfoList()
    {
        SetEnemyName();
    }

    /// <summary>
    /// Asks for the match; a reply that it is not paired yet asks again while the room is open.
    /// </summary>
    IEnumerator RequestMatch()
    {
        yield return new WaitForSeconds(_matchRequestDelay);
        ArenaTournamentInfo _info = ArenaTournamentManager.ArenaTournamentInfo;
        WebServerModule.instance.Request(new ArenaTournamentMatchRequest(_info.WinCount, _info.GroupIndex, ++_matchRequestCount, _enemyOwnerIndex, gameObject, OnMatchWaiting));
    }

    void OnMatchWaiting()
    {
        if (_objectWaitRoom.activeSelf)
        {
            StartCoroutine("RequestMatch");
        }
    }

    /// <summary>
    /// Leaves the wait room.
    /// </summary>
    public void OnClickWaitRoomExit()
    {
        CloseWaitRoom();
        ArenaTournamentInfo _info = ArenaTournamentManager.ArenaTournamentInfo;
        WebServerModule.instance.Request(new ArenaTournamentMatchWaitRoomEnterRequest(gameObject, _info.WinCount, _info.GroupIndex, 2, null));
    }

    void CloseWaitRoom()
    {
        StopCoroutine("RequestMatch");
        _objectWaitRoom.SetActive(false);
    }

    void OnMatchWalkOver()
    {
        CloseWaitRoom();
        ShowMessage(788);
        _objectMatchInfoContain.SendMessage("RequestMatchInfo");
        ShowUpperRoundAdvance();
    }

    void OnWaitRoomEnterWalkOver()
    {
        OnMatchWalkOver();
    }

    void OnMatchDefeat()
    {
        CloseWaitRoom();
        ShowMessage(813);
    }

    /// <summary>
    /// The paired match, played or watched, becomes the play data and the battle scene loads.
    /// </summary>
    void OnCompleteMachingRequest(BattleModeType _modeType)
    {
        StopAllCoroutines();
        BattlePlayManager.SetBackgroundMapIndex(ArenaTournamentData.GetArenaTournamentBattleMap());
        if (_modeType == BattleModeType.BATTLE_MODE_ARENA_TOURNAMENT_OBSERVER)
        {
            BattlePlayManager.SetBattleModeType(_modeType, false);
            BattlePlayManager.SetPlayDataByArenaObserver();
        }
        else
        {
            BattlePlayManager.SetBattleModeType(_modeType, true);
            BattlePlayManager.SetPlayDataByArena();
        }
        BattlePlayManager.StartBattle();
        LoadingManager.LoadLevelAsync(7, BackgroundMapData.GetUiMapPath(BattlePlayManager.GetBackgroundMapIndex()));
    }

    /// <summary>
    /// Watches the match that the detail window's observer button holds: enters its room.
    /// </summary>
    void OnObserverEnter(ArenaTournamentMatchInfo _info)
    {
        _observerMatchInfo = _info;
        _isObserverEnter = true;
        WebServerModule.instance.Request(new ArenaTournamentMatchWaitRoomObserverEnterRequest(_info, gameObject, 1, OnCompleteObserverEnter));
    }

    void OnCompleteObserverEnter()
    {
        _labelObserverName1.text = _observerMatchInfo._player1.Name;
        _labelObserverName2.text = _observerMatchInfo._player2.Name;
        _objectMatchDetailInfoWindow.SetActive(false);
        _objectObserverRoom.SetActive(true);
        _matchRequestCount = 0;
        StartCoroutine("RequestObserverMatch");
    }

    IEnumerator RequestObserverMatch()
    {
        yield return new WaitForSeconds(_matchRequestDelay);
        WebServerModule.instance.Request(new ArenaTournamentMatchObserverRequest(++_matchRequestCount, _observerMatchInfo, gameObject, OnObserverWaiting));
    }

    void OnObserverWaiting()
    {
        if (_objectObserverRoom.activeSelf)
        {
            StartCoroutine("RequestObserverMatch");
        }
    }

    void OnObserverMatchFailed(int _detachInfoType)
    {
        OnObserverRequestFailed();
    }

    void OnObserverRequestFailed()
    {
        LeaveObserverRoom();
        ShowMessage(773);
    }

    void OnObserverButtonRefresh()
    {
        _objectMatchDetailInfoWindow.SendMessage("RefreshDetailInfo");
    }

    /// <summary>
    /// Stops watching: leaves the match's room.
    /// </summary>
    public void OnClickObserverExit()
    {
        LeaveObserverRoom();
    }

    void LeaveObserverRoom()
    {
        StopCoroutine("RequestObserverMatch");
        _objectObserverRoom.SetActive(false);
        WebServerModule.instance.Request(new ArenaTournamentMatchWaitRoomObserverEnterRequest(_observerMatchInfo, gameObject, 2, null));
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
}
