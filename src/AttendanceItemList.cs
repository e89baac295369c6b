using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attendance window's list (its script is not in the first commit): a row a day of the week
/// shown, each with its goods and a check once attended. Opened with the reward event, it plays it:
/// today's row is checked after a moment, its goods join the user's, the window is told the event
/// has ended and the reward viewer opens.
/// </summary>
public class AttendanceItemList : MonoBehaviour
{
    public GameObject _objectAttendanceWindow;
    public UILabel[] _labelItems;
    public float _rewardEventSeconds = 1.0f;

    private int _week = 0;
    private int _checkCount = 0;

    void SetAttendance(AttendanceSetData _data)
    {
        int _today = Mathf.Max(1, _data.GetAttendanceCount());
        _week = AttendanceRewardData.GetWeekByDay(_today);
        bool _isEvent = _data.GetAttenDanceEvent() == AttendanceEvent.AE_REWARD;
        _checkCount = _isEvent ? _today - 1 : _data.GetAttendanceCount();
        ShowItems();
        StopAllCoroutines();
        if (_isEvent)
        {
            StartCoroutine(RewardEvent(_data, _today));
        }
    }

    IEnumerator RewardEvent(AttendanceSetData _data, int _today)
    {
        yield return new WaitForSeconds(_rewardEventSeconds);
        _checkCount = _today;
        ShowItems();
        _data.SetRewardTaken();
        AttendanceRewardBasic _reward = AttendanceRewardData.GetRewardByDay(_today);
        _objectAttendanceWindow.SendMessage("OnCompletAttendanceRewardEvent");
        if (_reward != null)
        {
            UserDataManager.AddUserItemByClient(0, _reward._type, _reward._code, _reward._count, false);
            _objectAttendanceWindow.SendMessage("CreateViewer", new ViewerCardInfo(_reward._type, _reward._code, _reward._count));
        }
    }

    void SetListItem(int _key)
    {
        _week = _key;
        ShowItems();
    }

    void SetCheckIcon(int _count)
    {
        _checkCount = _count;
        ShowItems();
    }

    void TabClickFocusItem(int _key)
    {
        GameUtil.Log("AttendanceItemList focus week " + _key);
    }

    void ShowItems()
    {
        List<AttendanceRewardBasic> _list = AttendanceRewardData.GetWeekRewardList(_week);
        for (int i = 0; i < _labelItems.Length; ++i)
        {
            _labelItems[i].gameObject.SetActive(i < _list.Count);
            if (i < _list.Count)
            {
                _labelItems[i].text = string.Format("Day {0}: {1} x{2}{3}", _list[i]._day, _list[i]._name, _list[i]._count, _list[i]._day <= _checkCount ? " (checked)" : string.Empty);
            }
        }
    }
}
