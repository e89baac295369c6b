using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's festival windows: on entry it pops up what is due there (the attendance window when
/// the login reply says today's reward is due), and opens a festival's package window by index.
/// </summary>
public class FestivalManager : MonoBehaviour
{
    public static FestivalManager Instance = null;

    public GameObject _objectAttendanceWindow;

    private bool _isAttendancePopup = false;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Start()
    {
        CheckPopup(AutoPopupLocation.APL_LOBBY, true);
    }

    /// <summary>
    /// Pops up the next window due at this location: the attendance once a session while its
    /// reward is due. _isFirst is the entry's check, false the check after a popup closed.
    /// </summary>
    public void CheckPopup(AutoPopupLocation _location, bool _isFirst)
    {
        if (_location != AutoPopupLocation.APL_LOBBY || _isAttendancePopup)
        {
            return;
        }
        if (UserDataManager._attendanceSetData.IsRewardDue())
        {
            _isAttendancePopup = true;
            FestivalDataBasic _basic = FestivalData.GetFestivalDataBasicByPackageType((int)FestivalPackageType.FPT_ATTENDANCE);
            OpenWindowModal(_basic._index, true);
            _objectAttendanceWindow.SendMessage("OnAttendanceWindow", AttendanceEvent.AE_REWARD);
        }
    }

    /// <summary>
    /// Opens the festival's package window over the others.
    /// </summary>
    public void OpenWindowModal(int _index, bool _isModal)
    {
        FestivalDataBasic _basic = FestivalData.GetFestivalDataBasic(_index);
        GameObject _window = GetPackageWindow(_basic._packageType);
        if (_window == null)
        {
            GameUtil.Log("FestivalManager no window for package " + _basic._packageType);
            return;
        }
        _window.GetComponent<PackageWindowBase>().OpenWindowModal(_basic);
    }

    GameObject GetPackageWindow(int _packageType)
    {
        switch ((FestivalPackageType)_packageType)
        {
            case FestivalPackageType.FPT_ATTENDANCE:
            case FestivalPackageType.FPT_NEWBIE_ATTENDANCE:
                return _objectAttendanceWindow;
        }
        return null;
    }
}
