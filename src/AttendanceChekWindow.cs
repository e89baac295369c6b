/*
 * Shows the attendance package window with one tab per week and a list of daily items. It opens
 * either plainly through OpenWindow or as a reward event through OnAttendanceWindow. During a
 * reward event, closing and tab clicks are ignored until the list reports completion. That event
 * also makes the next close open the newbie attendance package instead, unless that package is
 * complete.
 */
using UnityEngine;
using System.Collections;

public class AttendanceChekWindow : PackageWindowBase
{
    public GameObject[] _objectWeekTab;
    public GameObject _objectAttendanceItemList;

    private AttendanceSetData _attendanceData;
    /// <summary>
    /// While true, OnClickCloseWindow and OnClickWeekItem do nothing. It is cleared by
    /// OnCompletAttendanceRewardEvent.
    /// </summary>
    private bool _isRewardEvent = false;
    /// <summary>
    /// Set with each reward event and consumed by the next OnClose.
    /// </summary>
    private bool _isOpenNewbieAttendance = false;

    void Awake()
    {
        // Tab i gets the big icon and last-reward name for week index i, so tab order must match
        // the reward data's week order.
        for (int i = 0, iCount = _objectWeekTab.Length; i < iCount; ++i)
        {
            _objectWeekTab[i].SendMessage("ChangeSpriteByPath", AttendanceRewardData.GetAttendanceRewardBigIcon(i));
            _objectWeekTab[i].SendMessage("SetText", AttendanceRewardData.GetWeekLastRewardName(i));
        }
    }
    
    void OnDisable()
    {

        if (LoadingManager.IsNotChangeLevel())
        {
            return;
        }
        _objectAttendanceItemList.SetActive(false);
    }

    /// <summary>
    /// Triggers the event web view only on its first pending open, and clears the flag first so it
    /// runs once.
    /// </summary>
    void NextProcess()
    {
        if (WebViewManager.instance && WebViewManager.instance.IsFirstOpen)
        {
            WebViewManager.instance.IsFirstOpen = false;
            WebViewManager.instance.OnProcessEventWebView();
        }
    }

    public override void OnClose()
    {
        FestivalManager.Instance.CheckPopup(AutoPopupLocation.APL_LOBBY, false);
        // After a reward event, closing opens the newbie attendance package window once, unless
        // that package is already complete; then it closes.
        if (_isOpenNewbieAttendance)
        {
            _isOpenNewbieAttendance = false;

            if (PackageManager.IsComplete(FestivalPackageType.FPT_NEWBIE_ATTENDANCE))
            {
                NextProcess();
                base.OnClose();
                return;
            }
            FestivalDataBasic _basic = FestivalData.GetFestivalDataBasicByPackageType((int)FestivalPackageType.FPT_NEWBIE_ATTENDANCE);
            if (_basic == null)
            {
                // With no festival entry for the package, this returns without closing. The flag
                // is already cleared, so the next close takes the plain path.
                return;
            }
            FestivalManager.Instance.OpenWindowModal(_basic._index, true);
        }
        else
        {
            NextProcess();
            base.OnClose();
        }
    }

    public override void OpenWindow(FestivalDataBasic _basic)
    {
        base.OpenWindow(_basic);
        // A plain open never enters reward-event mode and passes AE_NONE to the list.
        _isRewardEvent = false;
        _attendanceData = UserDataManager._attendanceSetData;
        _objectAttendanceItemList.SetActive(true);
        _attendanceData.SetAttenDanceEvent((int)AttendanceEvent.AE_NONE);
        _objectAttendanceItemList.SendMessage("SetAttendance", _attendanceData);
    }

    void OnAttendanceWindow(AttendanceEvent _openEvent)
    {
        if (_openEvent != AttendanceEvent.AE_ALREADY)
        {
            _isRewardEvent = true;
            _isOpenNewbieAttendance = true;
            // The back button stays blocked until a reward viewer is created through CreateViewer.
            BackButtonManager.BackButtonBlock(true);
        }
        else
        {
            _isRewardEvent = false;
        }
        StartCoroutine("CheckLoadingComplete",_openEvent);
    }

    void CreateViewer(ViewerCardInfo _viewerInfo)
    {
        if (FindObjectManager.instance != null)
        {
            FindObjectManager.instance.SetViewer(_viewerInfo);
        }
        BackButtonManager.BackButtonBlock(false);
    }

    IEnumerator CheckLoadingComplete(AttendanceEvent _openEvent)
    {
        // Waits until the level change finishes before reading attendance data and showing the
        // list.
        while (LoadingManager.IsNotChangeLevel())
        {
            yield return null;
        }
        _attendanceData = UserDataManager._attendanceSetData;
        _objectAttendanceItemList.SetActive(true);
        StartCoroutine("ShowWindowEvent");
        // The event is stored on the shared attendance data before it is sent to the list.
        _attendanceData.SetAttenDanceEvent((int)_openEvent);
        _objectAttendanceItemList.SendMessage("SetAttendance", _attendanceData);
    }

    IEnumerator ShowWindowEvent()
    {
        // Scales the window from 0.9 to 1 over 0.4 seconds with a sine ease-out. At 0.2 seconds,
        // sin(π/4) ≈ 0.707 gives a scale of about 0.971. The last frame sets the scale to exactly
        // one.
        float _seconds = 0.4f;
        float _currentTime = 0.0f;
        Transform _transform = gameObject.transform;
        // Recenters the window before the animation.
        _transform.localPosition = Vector3.zero;
        Vector3 _startScale = new Vector3(0.9f, 0.9f, 0.9f);

        while (true)
        {
            _currentTime += Time.deltaTime;
            if (_currentTime >= _seconds)
            {
                _transform.localScale = Vector3.one;
                break;
            }
            float _per = Mathf.Sin(_currentTime / _seconds * (Mathf.PI / 2f));
            _transform.localScale = _startScale + ((Vector3.one - _startScale) * _per);
            yield return null;
        }
    }

    public void OnClickCloseWindow()
    {
        if (_isRewardEvent)
        {
            return;
        }
        gameObject.SendMessage("OnClose");
    }

    void OnCompletAttendanceRewardEvent()
    {
        _isRewardEvent = false;
    }

    public void OnClickWeekItem(int _key)
    {
        if (_isRewardEvent)
        {
            return;
        }
        SelectTabIndex(_key);
        _objectAttendanceItemList.SendMessage("SetListItem", _key);
        // Refreshes the check icons with the current total attendance count after the list
        // switches to the tab's items.
        _objectAttendanceItemList.SendMessage("SetCheckIcon", UserDataManager._attendanceSetData.GetAttendanceCount());
        _objectAttendanceItemList.SendMessage("TabClickFocusItem", _key);
    }

    /// <summary>
    /// Sends the key to every week tab.
    /// </summary>
    void SetCurrentKey(int _key)
    {
        for (int i = 0, iCount = _objectWeekTab.Length; i < iCount; ++i)
        {
            _objectWeekTab[i].SendMessage("SetCurrentKey", _key);
        }
    }

    void SelectTabIndex(int _key)
    {
        for (int i = 0, iCount = _objectWeekTab.Length; i < iCount; ++i)
        {
            _objectWeekTab[i].SendMessage("SelectTabIndex", _key);
        }
    }

}
