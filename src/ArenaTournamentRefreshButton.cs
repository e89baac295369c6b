/*
 * Runs a refresh button whose cooldown lives in ArenaTournamentManager.MatchInfoRefreshCoolTime,
 * so the cooldown outlasts the button being disabled. While that value is above 0, a coroutine
 * shows the seconds left and keeps the button disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArenaTournamentRefreshButton : MonoBehaviour {

	public GameObject _objectEventTrigger;
    public GameObject _objectButtonText;

    public void OnClickMatchInfoRefresh() {
        if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy) {
            _objectEventTrigger.SendMessage("RequestMatchInfo");

            // The request is sent before the cooldown is set from the basic data, and SetCoolTime
            // then restarts the display.
            ArenaTournamentManager.MatchInfoRefreshCoolTime = ArenaTournamentData.GetArenaTournamentBasicList()._matchInfoRefreshCoolTime;
            SetCoolTime();
        }
    }

    void OnEnable() {
        SetCoolTime();
    }

    void OnDisable() {
        StopAllCoroutines();
    }

    void SetCoolTime() {
        // Stopping first keeps a second countdown from running alongside the old one.
        StopAllCoroutines();

        if (ArenaTournamentManager.MatchInfoRefreshCoolTime > 0) {
            StartCoroutine("ProcessCoolTime");
        } else {
            SetEnableButton();
        }
    }

    void SetEnableButton() {
        gameObject.SendMessage("SetButtonEnable", true);
        _objectButtonText.SendMessage("SetText", LocalTextData.GetLocalText(1945));
    }

    IEnumerator ProcessCoolTime() {
        gameObject.SendMessage("SetButtonEnable", false);

        // The loop never lowers the value itself; it re-reads it every second and ends when it is
        // 0 or less.
        while (true) {
            int _seconds = ArenaTournamentManager.MatchInfoRefreshCoolTime;
            if (_seconds <= 0) {
                break;
            }

            _objectButtonText.SendMessage("SetText", string.Format("{0}{1}", _seconds, LocalTextData.GetLocalText(8)));

            yield return new WaitForSeconds(1.0f);
        }

        SetEnableButton();
    }
}
