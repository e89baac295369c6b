/*
 * Shows two rows of ban icons, one for the current week and one for the next. Awake instantiates a
 * NewStarDuelBanCharIcon prefab under every slot transform. OnEnable caches
 * NewStarDuelManager.BanCharDataList and hides the window when the list is empty. SetData, reached
 * by message, picks two adjacent list entries according to the week state and forwards each
 * CharBasic to its icon with "SetData". SetData reads the cached list, so OnEnable must have run
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewStarDuelBanCharWindow : MonoBehaviour
{
    public Transform[] _transformCurrentCharIcons;
    public Transform[] _transformNextCharIcons;

    private GameObject[] _objectCurrentCharIcons;
    private GameObject[] _objectNextCharIcons;

    /// <summary>
    /// Set in OnEnable and null until the window is first enabled.
    /// </summary>
    private List<NewStarDuelCharBanData> _banCharDataList;

    private void Awake()
    {
        _objectCurrentCharIcons = new GameObject[_transformCurrentCharIcons.Length];
        _objectNextCharIcons = new GameObject[_transformNextCharIcons.Length];

        for (int i = 0, max = _transformCurrentCharIcons.Length; i < max; ++i)
        {
            GameObject _char = Instantiate(Resources.Load("Prefabs/NewStarDuelGUI/NewStarDuelBanCharIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
            Transform _tranform = _char.transform;
            _tranform.parent = _transformCurrentCharIcons[i];
            _tranform.localScale = Vector3.one;
            _tranform.localPosition = Vector3.zero;
            _objectCurrentCharIcons[i] = _char;
        }

        for (int i = 0, max = _transformNextCharIcons.Length; i < max; ++i)
        {
            GameObject _char = Instantiate(Resources.Load("Prefabs/NewStarDuelGUI/NewStarDuelBanCharIcon", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
            Transform _tranform = _char.transform;
            _tranform.parent = _transformNextCharIcons[i];
            _tranform.localScale = Vector3.one;
            _tranform.localPosition = Vector3.zero;
            _objectNextCharIcons[i] = _char;
        }
    }

    private void OnEnable()
    {
        _banCharDataList = NewStarDuelManager.BanCharDataList;
        if(_banCharDataList == null || _banCharDataList.Count == 0)
        {
            // With no ban data the window deactivates itself at once.
            this.gameObject.SetActive(false);
            return;
        }
    }

    void SetData()
    {
        // At least three entries are required because the shifted case reads index 2.
        if(_banCharDataList.Count < 3)
        {
            return;
        }


        NewStarDuelCharBanData _currentBanData = null;
        NewStarDuelCharBanData _nextBanData = null;

        //주차값이 변경되는 기간엔 최신데이타는 한주차 Before 인 상태이기에 그에 맞는 값을 전달
        if (GlobalDateManager.GetNewStarDuelWeekState() == 0)
        {
            // With week state 0 both rows move one entry later, reading [1] and [2]. Otherwise
            // they read [0] and [1].
            _currentBanData = _banCharDataList[1];
            _nextBanData = _banCharDataList[2];
        }
        else
        {
            _currentBanData = _banCharDataList[0];
            _nextBanData = _banCharDataList[1];
        }

        // If either row has more characters than slots, both rows are skipped.
        if (_currentBanData.BanCharList.Count > _objectCurrentCharIcons.Length ||
            _nextBanData.BanCharList.Count > _objectNextCharIcons.Length)
        {
            return;
        }

        for (int j = 0, max = _currentBanData.BanCharList.Count; j < max; ++j)
        {
            // Character j goes to slot j, so an unknown code leaves a gap in that slot instead of
            // moving later characters forward.
            CharBasic _charBasic = CharInfoData.GetCharBasicByUniqueCode(_currentBanData.BanCharList[j]);
            if(_charBasic == null)
            {
                continue;
            }

            _objectCurrentCharIcons[j].SendMessage("SetData", _charBasic);
        }



        for (int j = 0, max = _nextBanData.BanCharList.Count; j < max; ++j)
        {
            CharBasic _charBasic = CharInfoData.GetCharBasicByUniqueCode(_nextBanData.BanCharList[j]);
            if (_charBasic == null)
            {
                continue;
            }
            _objectNextCharIcons[j].SendMessage("SetData", _charBasic);
        }

    }
}
