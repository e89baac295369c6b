/*
 * Fills a detail panel for one tournament player. SetInfo writes the rank, name, received cheers
 * and previous-tournament result, then calls SetAccessTime. SetAccessTime either requests the
 * player's user data and waits for its callback, or goes straight to
 * OnCompleteOtherUserDataRequest, which writes the duel tier and last-access time. SetEmpty resets
 * every field to a dash and disables the info button, and the info button sends the player's
 * OwnerIndex to the event trigger.
 */
using UnityEngine;

public class ArenaTournamentPlayerDetailInfo : MonoBehaviour {

	public GameObject _objectArenaTournamentWindow;

	public GameObject _objectPlayerRank;
	public GameObject _objectPlayerName;

	public GameObject _objectReceiveCheerCount;

	public GameObject _objectDuelTierName;
	public GameObject _objectDuelTierIcon;
	public GameObject _objectDuelSort;

	public GameObject _objectAccessTime;

	public GameObject _objectPrevTournamentRank;

    public GameObject _objectInfoButton;

    public Color _colorAccessTimeGreen;
    public Color _colorAccessTimeNormal;

    /// <summary>
    /// Second counts that choose day, hour or minute units in the access-time text.
    /// </summary>
    private readonly int ONE_DAYS_SECONDS = 86400;
    private readonly int ONE_HOUR_SECONDS = 3600;
    private readonly int ONE_MIN_SECONDS = 60;

    private GameObject _objectEventTrigger = null;
    private ArenaTournamentPlayerInfo _playerInfo = null;

    public void OnClickInfo() {
        if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy && _playerInfo != null) {
            _objectEventTrigger.SendMessage("OpenPlayerInfo", _playerInfo.OwnerIndex);
        }
    }

    public void OnClickCheer() {

    }

    public void OnClickCheerCancel() {

    }

    public void OnClickChampionVote() {

    }

    public void OnClickChampionVoteCancel() {

    }

    void OnCompleteRequest() {
        if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy) {
            _objectEventTrigger.SendMessage("RefreshDetailInfo");
        }
    }

    void SetEventTrigger(GameObject _objectEventTrigger) {
        this._objectEventTrigger = _objectEventTrigger;
    }

    /// <summary>
    /// Tier and access time are not cleared here, so while a request is pending they keep whatever
    /// the panel showed before.
    /// </summary>
    void SetInfo(ArenaTournamentPlayerInfo _info) {
        _playerInfo = _info;

        //순위
        _objectPlayerRank.SetActive(true);
        _objectPlayerRank.SendMessage("SetText", LocalTextData.GetLocalText(3073).Replace("@", _playerInfo.Rank.ToString()));

        //닉네임
        _objectPlayerName.SendMessage("SetText", _playerInfo.Name);

        //누적 성원히 횟수
        _objectReceiveCheerCount.SendMessage("SetText", _playerInfo.ReceiveCheerCount.ToString());

        //최근 출석시간
        SetAccessTime();

        //전대회 순위
        _objectPrevTournamentRank.SendMessage("SetText", ArenaTournamentData.GetResultTitleByWinCount(_playerInfo.PrevWinCount));

        //정보 보기: SetEmpty may have disabled it for an empty slot shown before.
        _objectInfoButton.SendMessage("SetButtonEnable", true);
    }

    /// <summary>
    /// Every text gets a dash and the tier icon is hidden; Sort is sent after the tier text
    /// changes, as in SetDuelTier.
    /// </summary>
    void SetEmpty() {
        //순위
        _objectPlayerRank.SetActive(false);

        //닉네임
        _objectPlayerName.SendMessage("SetText", "-");

        //누적 성원히 횟수
        _objectReceiveCheerCount.SendMessage("SetText", "-");

        //듀얼 티어
        _objectDuelTierName.SendMessage("SetText", "-");
        _objectDuelTierIcon.SetActive(false);
        _objectDuelSort.SendMessage("Sort");

        //최근 출석시간
        _objectAccessTime.SendMessage("SetText", "-");
        _objectAccessTime.SendMessage("SetTextColor", _colorAccessTimeNormal);

        //전대회 순위
        _objectPrevTournamentRank.SendMessage("SetText", "-");

        //정보 보기
        _objectInfoButton.SendMessage("SetButtonEnable", false);
    }

	/// <summary>
	/// Looks up the tier from the weekly duel rank and rating. When no tier matches it returns
	/// early, and the name, icon and layout keep their previous state.
	/// </summary>
	void SetDuelTier() {
		DuelBattleTierBasic _basic = DuelModeData.GetTierBasic (
			_playerInfo.PlayerInfoCardBasic.GetPlayerWeekDuelRank (),
            _playerInfo.PlayerInfoCardBasic.GetPlayerWeekDuelRating ()
		);

        if (_basic == null) {
            return;
        }

        _objectDuelTierName.SendMessage ("SetText", _basic._tierName);
        _objectDuelTierIcon.SetActive(true);
        _objectDuelTierIcon.SendMessage("ChangeSpriteByPath", _basic._tierIconPath);
        _objectDuelSort.SendMessage("Sort");
    }

    void SetAccessTime() {
		// A request is made only when IsSync returns true, and the same completion method then
		// runs as its delegate; otherwise that method runs at once.
		if (_playerInfo.PlayerInfoCardBasic.IsSync ()) {
			WebServerModule.instance.Request (new OtherUserDataRequest (
				_playerInfo.OwnerIndex, new WebRequestBasic.RequestCompleteDelegate(OnCompleteOtherUserDataRequest)
			));
		} else {
			OnCompleteOtherUserDataRequest ();
		}
    }

    void OnCompleteOtherUserDataRequest() {
        SetDuelTier ();

		int _seconds = _playerInfo.PlayerInfoCardBasic.GetAccessSeconds ();

		// The TimeSpan supplies the unit parts; for example, 5400 seconds gives 1 hour and 30
		// minutes, shown in the hour branch.
		System.TimeSpan _span = new System.TimeSpan(0, 0, _seconds);
		string _value = string.Empty;

        Color _colorText = _colorAccessTimeNormal;

        // Thresholds are inclusive, so exactly 60 seconds shows one minute and exactly one day
        // shows one day.
        if (_seconds >= ONE_DAYS_SECONDS) {
            // 일 단위 출력
            _value = string.Format("{0}{1}", _span.Days, LocalTextData.GetLocalText(2012));
        }
        else {
            if (_seconds >= ONE_HOUR_SECONDS) {
                // 시 단위 출력
                _value = string.Format("{0}{1} {2}{3}", _span.Hours, LocalTextData.GetLocalText(10), _span.Minutes, LocalTextData.GetLocalText(2010));
            }
            else {
                if (_seconds >= ONE_MIN_SECONDS) {
                    // 분 단위 출력
                    _value = string.Format("{0}{1}", _span.Minutes, LocalTextData.GetLocalText(2010));
                }
                else {
                    // 1분 이내 접속함
                    _value = LocalTextData.GetLocalText(2485);
                }
            }

            // 접속중일수도 있으니까 텍스트 컬러는 초록색으로
            _colorText = _colorAccessTimeGreen;
        }

		// Anything under a day is drawn green; a day or more uses the normal color.
		_objectAccessTime.SendMessage("SetText", _value);
        _objectAccessTime.SendMessage("SetTextColor", _colorText);
	}
}
