/*
 * Drives the observe button for one match. SetButton picks the status text and enabled state from
 * the players' losses and the tournament's current step. It asks for the observer count during the
 * match's own round and runs a countdown during the preparation step. The countdown coroutine ends
 * by calling SetButton again with the stored match, so the button re-evaluates itself when time
 * runs out. Clicks pass the match to the tournament window while it is active.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

public class ArenaTournamentObserverButton : MonoBehaviour {

	public GameObject _objectStateText;
    public GameObject _objectDetailInfoWindow;
    public GameObject _objectArenaTournamentWindow;

    private ArenaTournamentMatchInfo _info;

    public void OnClickObserverEnter() {
        if (_objectArenaTournamentWindow.activeInHierarchy) {
            _objectArenaTournamentWindow.SendMessage("OnObserverEnter", _info);
        }
    }

    void SetButton(ArenaTournamentMatchInfo _info) {
        // Stops a running countdown first, so a stale timer cannot overwrite the new state or call
        // SetButton again later.
        StopAllCoroutines();
        this._info = _info;

        if ((_info._player1 != null && _info._player1.LoseCount > 0) ||
            (_info._player2 != null && _info._player2.LoseCount > 0)) {
            // 1명 이상의 패자가 존재할 때 -> 세션을 생성하지 않음
            _objectStateText.SendMessage("SetText", LocalTextData.GetLocalText(717));
            gameObject.SendMessage("SetButtonEnable", false);
        } else if (_info._player1 != null && _info._player2 != null) {
            // 완전한 대진 상태
            ArenaTournamentStep _step = ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();
            // The match's own round step is ATS_ROUND1_COUNT_4 plus two steps per win of player 1.
            // The step before it is read as preparation and the step after as awaiting results;
            // for example, a player with 1 win maps to ATS_ROUND1_COUNT_4 + 2.
            ArenaTournamentStep _roundStep = (ArenaTournamentStep)((int)ArenaTournamentStep.ATS_ROUND1_COUNT_4 + (_info._player1.WinCount * 2));
            // The observer count is requested only in this step. This object is handed to the
            // request, and SetObserverCount and OnRequestFailed are message receivers that nothing
            // in this class calls.
            if (_step == _roundStep) {
                // 해당 라운드에 위치
                WebServerModule.instance.Request(new ArenaTournamentMatchWaitRoomObserverCountRequest(_info._player1.WinCount, _info._groupIndex,
                    _info._player1.OwnerIndex, _info._player2.OwnerIndex, gameObject, null));
            } else if (_step == _roundStep - 1) {
                // 준비 시간 남은 시간 나오게
                SetRemainTime();
            } else if (_step == _roundStep + 1) {
                // 경기가 끝나고 승패확정 대기 
                _objectStateText.SendMessage("SetText", LocalTextData.GetLocalText(716));
                gameObject.SendMessage("SetButtonEnable", false);
            } else if (_step > _roundStep) {
                // 경기 완전 종료 -> 사용 불가
                _objectStateText.SendMessage("SetText", LocalTextData.GetLocalText(717));
                gameObject.SendMessage("SetButtonEnable", false);
            } else {
                // 대무 대기중
                _objectStateText.SendMessage("SetText", LocalTextData.GetLocalText(718));
                gameObject.SendMessage("SetButtonEnable", false);
            }
        } else {
            // 부분적 선수만 확보됨 -> 사용 불가
            _objectStateText.SendMessage("SetText", LocalTextData.GetLocalText(718));
            gameObject.SendMessage("SetButtonEnable", false);
        }
    }

    void SetRemainTime() {
        StartCoroutine("ProcessRemainTime", ArenaTournamentManager.ArenaTournamentInfo.EndRemainSeconds);
    }

    /// <summary>
    /// The button is enabled only below the maximum. Text 712 gets the count for # and the maximum
    /// for @, so 3 observers with a maximum of 10 show both numbers in one line.
    /// </summary>
    void SetObserverCount(int _observerCount) {
        int _maxObserver = ArenaTournamentData.GetMaxObserverCount();
        bool _isFull = _observerCount >= _maxObserver;
        gameObject.SendMessage("SetButtonEnable", !_isFull);

        if (_isFull) {
            _objectStateText.SendMessage("SetText", LocalTextData.GetLocalText(715));
        } else {
            _objectStateText.SendMessage("SetText", 
                LocalTextData.GetLocalText(712).Replace("#", _observerCount.ToString()).Replace("@", ArenaTournamentData.GetMaxObserverCount().ToString()));
        }
    }

    void OnRequestFailed() {
        if (_objectDetailInfoWindow.activeInHierarchy) {
            _objectDetailInfoWindow.SendMessage("OnClickClose");
        }
    }

    /// <summary>
    /// Runs when the countdown finishes and calls SetButton again with the stored match, so the new
    /// step decides the state.
    /// </summary>
    void OnTimeEnd() {
        SetButton(_info);
    }

    /// <summary>
    /// Splits the seconds into day, hour, minute and second parts once, then counts down one second
    /// per wait. When a part drops below 0 it borrows from the next larger unit, and it stops when
    /// days would go below 0. With 0 seconds it shows a zero-seconds text once, waits a second,
    /// borrows through every unit and stops.
    /// </summary>
    IEnumerator ProcessRemainTime(int _seconds) {
        gameObject.SendMessage("SetButtonEnable", false);

        int _sec = 0;
		int _min = 0;
		int _hour = 0;
		int _day = 0;

        StringBuilder _sb = new StringBuilder();

		_day = (int)(_seconds / 86400f);
		if (_day <= 0) {
			_day = 0;
		}
		_hour = GameUtil.GetRemainHour(_seconds);
		if (_hour <= 0) {
			_hour = 0;
		}
		_min = GameUtil.GetRemainMin(_seconds);
		if (_min <= 0) {
			_min = 0;
		}
		_sec = GameUtil.GetRemainSec(_seconds);
		if (_sec <= 0) {
			_sec = 0;
		}

		while (true) {
			_sb.Length = 0;
			if (_day < 0 && _hour < 0 && _min < 0 && _sec < 0) {
				break;
			}

			// At most two units are shown: days alone, hours with minutes, minutes with seconds,
			// or seconds alone.
			if (_day > 0) {
                _sb.Append(_day).Append(LocalTextData.GetLocalText(11));
			} else if (_hour > 0) {
                _sb.Append(_hour).Append(LocalTextData.GetLocalText(10)).Append(_min).Append(LocalTextData.GetLocalText(9));
			} else if (_min > 0) {
				_sb.Append(_min).Append(LocalTextData.GetLocalText(9)).Append(_sec).Append(LocalTextData.GetLocalText(8));
			} else {
				_sb.Append(_sec).Append(LocalTextData.GetLocalText(8));
			}

            _objectStateText.SendMessage("SetText", LocalTextData.GetLocalText(711).Replace("@", _sb.ToString()));

            yield return new WaitForSeconds(1.0f);

            _sec--;
			if (_sec < 0) {
				_sec += 60;
				_min--;
				if (_min < 0) {
					_min += 60;
					_hour--;

					if (_hour < 0) {
						_hour += 24;
						_day--;
						if (_day < 0) {
							break;
						}
					}
				}
			}
		}

        OnTimeEnd();
    }
}
