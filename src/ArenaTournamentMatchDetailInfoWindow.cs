using UnityEngine;

/// <summary>
/// The window of one bracket match, opened from its cell: both players' details and the observer
/// button. Its own script is not in the first commit: this receives what the bracket and the
/// player details send it.
/// </summary>
public class ArenaTournamentMatchDetailInfoWindow : MonoBehaviour
{
    public GameObject _objectPlayerDetailInfo1;
    public GameObject _objectPlayerDetailInfo2;
    public GameObject _objectObserverButton;

    private GameObject _objectOwnerWindow;
    private ArenaTournamentMatchDetailInfoWindowState _windowState;
    private ArenaTournamentMatchInfo _info;

    void SetOwnerWindow(GameObject _objectOwnerWindow)
    {
        this._objectOwnerWindow = _objectOwnerWindow;
    }

    void SetWindowState(ArenaTournamentMatchDetailInfoWindowState _windowState)
    {
        this._windowState = _windowState;
    }

    void SetInfo(ArenaTournamentMatchInfo _info)
    {
        this._info = _info;
        SetPlayerDetailInfo(_objectPlayerDetailInfo1, _info._player1);
        SetPlayerDetailInfo(_objectPlayerDetailInfo2, _info._player2);
        _objectObserverButton.SendMessage("SetButton", _info);
    }

    void SetPlayerDetailInfo(GameObject _objectDetailInfo, ArenaTournamentPlayerInfo _playerInfo)
    {
        _objectDetailInfo.SendMessage("SetEventTrigger", gameObject);
        if (_playerInfo != null && _playerInfo.OwnerIndex != 0)
        {
            _objectDetailInfo.SendMessage("SetInfo", _playerInfo);
        }
        else
        {
            _objectDetailInfo.SendMessage("SetEmpty");
        }
    }

    void RefreshDetailInfo()
    {
        SetInfo(_info);
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
