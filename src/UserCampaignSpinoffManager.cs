/*
 * Holds spin-off campaign state in static fields: the highest reached stage per chapter, the
 * cleared story talk codes per chapter, the selected chapter and battle, and the last played and
 * first all-clear chapter indexes. Talk clears and the last played chapter are mirrored into
 * PlayerPrefs under keys that end in the user index, and the Load methods rebuild memory from
 * those keys, so the user index must be set before they run. ReGameInit empties the dictionaries
 * and selections but leaves the two chapter indexes untouched. Playability checks combine the mode
 * master switch, a gate on main campaign progress and, for chapters of type 1, a live chapter
 * event window.
 */
using System.Collections.Generic;
using UnityEngine;

public static class UserCampaignSpinoffManager
{
    /// <summary>
    /// Emptying the talk dictionaries makes IsLargeTalkClear and IsSmallTalkClear report false
    /// until LoadCampaignStoryPrefs runs again.
    /// </summary>
    public static void ReGameInit()
    {
        _campaignSpinoffChapterNumber.Clear();
        _clearStoryLargeTalkDic.Clear();
        _clearStorySmallTalkDic.Clear();
        _tempSelectChapterBasic = null;
        _tempSelectBattleBasic = null;
    }

    public static CampaignSpinoffChapterBasic GetSelectChapterBasic() { return _tempSelectChapterBasic; }
    public static CampaignSpinoffBattleBasic GetSelectBattleBasic() { return _tempSelectBattleBasic; }
    public static void SetSelectChapterBasic(CampaignSpinoffChapterBasic _basic)
    {
        _tempSelectChapterBasic = _basic;
    }
    public static void SetSelectBattleBasic(CampaignSpinoffBattleBasic _basic)
    {
        _tempSelectBattleBasic = _basic;
    }

    public static void SetAllClearStage(int _index) { _allClearChapterIndex = _index; }
    public static int GetAllClearStage() { return _allClearChapterIndex; }

    /// <summary>
    /// Falls back to chapter 1 when the stored chapter is 0 (PlayerPrefs.GetInt returns 0 for a
    /// missing key), is closed, or is outside its event window; chapter 1 itself is not checked
    /// here.
    /// </summary>
    public static int GetLastPlayChapterByClient()
    {
        if(IsSpinoffPlayAbleStage(_lastPlayChapterIndex) == true)
        {
            return _lastPlayChapterIndex;
        }

        return 1;
    }


    /// <summary>
    /// Sets every chapter in the chapter table to stage number 1, overwriting any value already
    /// present.
    /// </summary>
    public static void InitChapterNumber()
    {
        List<CampaignSpinoffChapterBasic> campaignSpinoffChapterList = CampaignSpinoffModeData.GetChapterBasicList();
        for (int i = 0; i < campaignSpinoffChapterList.Count; ++i)
        {
            UpdateChapterNumber(campaignSpinoffChapterList[i]._index, 1);
        }
    }

    public static void UpdateChapterNumber(int _chapterIndex, int _number)
    {
        if (_campaignSpinoffChapterNumber.ContainsKey(_chapterIndex) == true)
        {
            _campaignSpinoffChapterNumber[_chapterIndex] = _number;
        }
        else
        {
            _campaignSpinoffChapterNumber.Add(_chapterIndex, _number);
        }
    }

    /// <summary>
    /// Chapters that were never set read as 0, which CheckNewSpinoffUpdate treats the same as being
    /// at the first stage.
    /// </summary>
    public static int GetChapterNumber(int _chapterIndex)
    {
        if (_campaignSpinoffChapterNumber.ContainsKey(_chapterIndex) == true)
        {
            return _campaignSpinoffChapterNumber[_chapterIndex];
        }

        return 0;
    }

    /// <summary>
    /// Codes already in the list are ignored, so each code appears once in memory. Each chapter has
    /// only one start key and one end key, so a newer start code replaces the older one in
    /// PlayerPrefs while memory keeps both; after a reload only the latest start and end codes come
    /// back.
    /// </summary>
    public static void AddLargeTalkClear(int _chapterIndex, int _code, bool _isStart)
    {
        if (IsLargeTalkClear(_chapterIndex, _code) == true)
        {
            return;
        }

        List<int> clearStoryLargeTalk = GetClearStoryLargeTalk(_chapterIndex);
        clearStoryLargeTalk.Add(_code);

        if (_isStart == true)
        {
            SaveCampaignStoryPrefs("spinoff_story_largeStart_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString(), _code);
        }
        else
        {
            SaveCampaignStoryPrefs("spinoff_story_largeEnd_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString(), _code);
        }
    }

    /// <summary>
    /// Follows the same scheme as AddLargeTalkClear, but uses the small talk list and its own
    /// smallStart and smallEnd keys.
    /// </summary>
    public static void AddSmallTalkClear(int _chapterIndex, int _code, bool _isStart)
    {
        if (IsSmallTalkClear(_chapterIndex, _code) == true)
        {
            return;
        }

        List<int> clearStorySmallTalk = GetClearStorySmallTalk(_chapterIndex);
        clearStorySmallTalk.Add(_code);

        if (_isStart == true)
        {
            SaveCampaignStoryPrefs("spinoff_story_smallStart_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString(), _code);
        }
        else
        {
            SaveCampaignStoryPrefs("spinoff_story_smallEnd_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString(), _code);
        }
    }


    public static void LoadCampaignStoryPrefsAllChapter()
    {
        List<CampaignSpinoffChapterBasic> campaignSpinoffChapterList = CampaignSpinoffModeData.GetChapterBasicList();
        for(int i = 0, count = campaignSpinoffChapterList.Count; i < count; ++i)
        {
            LoadCampaignStoryPrefs(campaignSpinoffChapterList[i]._index);
        }
    }
    /// <summary>
    /// Reads the four stored codes for the chapter. A value of 0 means nothing was stored, so a
    /// talk code of 0 is never restored. Codes are appended without a duplicate check, so loading
    /// twice without ReGameInit adds the same codes again, although the Contains results stay the
    /// same.
    /// </summary>
    public static void LoadCampaignStoryPrefs(int _chapterIndex)
    {
        int code = 0;
        List<int> clearStoryLargeTalk = GetClearStoryLargeTalk(_chapterIndex);
        List<int> clearStorySmallTalk = GetClearStorySmallTalk(_chapterIndex);

        code = LoadCampaignStoryPrefsValue("spinoff_story_largeStart_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString());
        if (code != 0)
        {
            clearStoryLargeTalk.Add(code);
        }
        code = LoadCampaignStoryPrefsValue("spinoff_story_largeEnd_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString());
        if (code != 0)
        {
            clearStoryLargeTalk.Add(code);
        }

        code = LoadCampaignStoryPrefsValue("spinoff_story_smallStart_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString());
        if (code != 0)
        {
            clearStorySmallTalk.Add(code);
        }
        code = LoadCampaignStoryPrefsValue("spinoff_story_smallEnd_" + _chapterIndex.ToString() + "_" + UserDataManager.UserData.GetUserIndex().ToString());
        if (code != 0)
        {
            clearStorySmallTalk.Add(code);
        }
    }

    public static bool IsLargeTalkClear(int _chapterIndex, int _code)
    {
        List<int> clearStoryLargeTalk = GetClearStoryLargeTalk(_chapterIndex);
        if (clearStoryLargeTalk.Contains(_code) == true)
        {
            return true;
        }

        return false;
    }

    public static bool IsSmallTalkClear(int _chapterIndex, int _code)
    {
        List<int> clearStorySmallTalk = GetClearStorySmallTalk(_chapterIndex);
        if (clearStorySmallTalk.Contains(_code) == true)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Creates the chapter's list on first access, so even read-only queries such as
    /// IsLargeTalkClear add an empty entry for the chapter.
    /// </summary>
    static List<int> GetClearStoryLargeTalk(int _chapterIndex)
    {
        if (_clearStoryLargeTalkDic.ContainsKey(_chapterIndex) == false)
        {
            _clearStoryLargeTalkDic.Add(_chapterIndex, new List<int>());
        }

        return _clearStoryLargeTalkDic[_chapterIndex];
    }

    static List<int> GetClearStorySmallTalk(int _chapterIndex)
    {
        if (_clearStorySmallTalkDic.ContainsKey(_chapterIndex) == false)
        {
            _clearStorySmallTalkDic.Add(_chapterIndex, new List<int>());
        }

        return _clearStorySmallTalkDic[_chapterIndex];
    }

    static void SaveCampaignStoryPrefs(string _key, int _code)
    {
        PlayerPrefs.SetInt(_key, _code);
        PlayerPrefs.Save();
    }

    static int LoadCampaignStoryPrefsValue(string _key)
    {
        return PlayerPrefs.GetInt(_key);
    }

    /// <summary>
    /// Writes to PlayerPrefs only when the chapter changes, so repeated battles in the same chapter
    /// cause no Save.
    /// </summary>
    public static void SetlastPlayInfo(CampaignSpinoffBattleBasic _basic)
    {
        if (_lastPlayChapterIndex != _basic._chapterIndex)
        {
            _lastPlayChapterIndex = _basic._chapterIndex;

            string key = "_lastPlayCampaignSpinoffChapterIndex" + UserDataManager.UserData.GetUserIndex().ToString();
            PlayerPrefs.SetInt(key, _lastPlayChapterIndex);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// A missing key yields 0, which GetLastPlayChapterByClient turns into chapter 1.
    /// </summary>
    public static void LoadLastPlayInfo()
    {
        string key = "_lastPlayCampaignSpinoffChapterIndex" + UserDataManager.UserData.GetUserIndex().ToString();
        _lastPlayChapterIndex = PlayerPrefs.GetInt(key);
    }

    /// <summary>
    /// Returns true only when every unique code has an inventory entry; an empty list returns true.
    /// </summary>
    public static bool IsCheckInventory(List<int> _codeList)
    {
        for(int i = 0, count = _codeList.Count; i < count; ++i)
        {
            if(CharInvenManager.GetCharInvenByUniqueCode(_codeList[i]) == null)
            {
                return false;
            }
        }

        return true;
    }



    /// <summary>
    /// Runs once per user: a stored flag of 0 means the check has not run yet, and the flag is set
    /// to 1 afterwards whatever the outcome. For example, chapter numbers {1,1} show no progress
    /// and set the new-open badge, while {1,3} contains 3 &gt; 1 and sets no badge. Chapter numbers
    /// must be loaded before this call; otherwise every chapter reads 0 and the badge is set.
    /// </summary>
    public static void CheckNewSpinoffUpdate()
    {
        string key = "_spinoffUpdate" + UserDataManager.UserData.GetUserIndex().ToString();
        int value = PlayerPrefs.GetInt(key);
        if(value == 0)
        {
            //이미 업데이트를 한 유저의 경우(단계가 1보다 높은 경우)은 표시하지 않도록 처리한다.
            bool _hasProgress = false;
            int _firstStageNumber = 1;
            List<CampaignSpinoffChapterBasic> campaignSpinoffChapterList = CampaignSpinoffModeData.GetChapterBasicList();
            for (int i = 0, count = campaignSpinoffChapterList.Count; i < count; ++i)
            {
                int chapterNumber = GetChapterNumber(campaignSpinoffChapterList[i]._index);

                if (_firstStageNumber < chapterNumber) //업데이트를 한 유저인데 최초 1단계까지 업데이트됬으면
                {
                    _hasProgress = true;
                    break;
                }
            }

            if (_hasProgress == false)
            {
                IssueManager.SetNewOpenState(LobbyButtonType.LBT_CAMPAIGN_SPINOFF, 1);
            }

            PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Stage gate example: with _campaignStageLimit 10, the main campaign stage number at level-0
    /// difficulty of the configured season type must exceed 10, so stage 10 gives false and stage
    /// 11 gives true. A limit of 0 turns the gate off.
    /// </summary>
    public static bool IsModeBattleAble()
    {
        CampaignSpinoffChapterBasicList campaignSpinoffChapterList = CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList();
        if (campaignSpinoffChapterList._modeOpen == 0) //마스터 스위치 꺼짐
        {
            return false;
        }

        int seasonType = campaignSpinoffChapterList._checkSeasonType;
        int difficulty = (int)StageLevelValue.SLV_LEVEL0;
        int stageOpenNumber = campaignSpinoffChapterList._campaignStageLimit;
        if (stageOpenNumber != 0)
        {
            if(UserCampaignManager.GetStageNumber(seasonType, difficulty) <= stageOpenNumber)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true when any playable chapter of type 1 has a live chapter-open event; chapters of
    /// other types never make this true.
    /// </summary>
    public static bool IsSpinoffLimitedStageOpen()
    {
        if (IsModeBattleAble() == true)
        {
            CampaignSpinoffChapterBasicList campaignSpinoffChapterList = CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList();
            for (int i = 0, count = campaignSpinoffChapterList._itemList.Count; i < count; ++i)
            {
                CampaignSpinoffChapterBasic campaignSpinoffChapter = campaignSpinoffChapterList._itemList[i];

                if(campaignSpinoffChapter.IsPlayAble() == false)
                {
                    continue;
                }

                if(campaignSpinoffChapter._type == 1)
                {
                    EventDateData eventData = EventDateManager.GetEventDateData(EventDateType.EDT_CHAPTER_EVENT_OPEN, campaignSpinoffChapter._index);
                    if(eventData != null && eventData.IsLiveEvent() == true)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A type-1 chapter counts only while its event is live, and other types count whenever
    /// IsPlayAble holds. If the matching chapter's event is not live, the loop keeps going and can
    /// still match a later entry with the same index.
    /// </summary>
    public static bool IsSpinoffPlayAbleStage(int _chapterIndex)
    {
        if (IsModeBattleAble() == true)
        {
            CampaignSpinoffChapterBasicList campaignSpinoffChapterList = CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList();
            for (int i = 0, count = campaignSpinoffChapterList._itemList.Count; i < count; ++i)
            {
                CampaignSpinoffChapterBasic campaignSpinoffChapter = campaignSpinoffChapterList._itemList[i];

                if (campaignSpinoffChapter.IsPlayAble() == false)
                {
                    continue;
                }

                if(campaignSpinoffChapter._index != _chapterIndex)
                {
                    continue;
                }

                if (campaignSpinoffChapter._type == 1)
                {
                    EventDateData eventData = EventDateManager.GetEventDateData(EventDateType.EDT_CHAPTER_EVENT_OPEN, campaignSpinoffChapter._index);
                    if (eventData != null && eventData.IsLiveEvent() == true)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        return false;
    }



    static Dictionary<int, int> _campaignSpinoffChapterNumber = new Dictionary<int, int>(); //챕터별 최고 도달 스테이지

    /// <summary>
    /// Callers set these selections and read them back; ReGameInit resets both to null.
    /// </summary>
    static CampaignSpinoffChapterBasic _tempSelectChapterBasic = null;
    static CampaignSpinoffBattleBasic _tempSelectBattleBasic = null;


    //클라이언트 내부에서 챕터별 대화 체크 리스트
    static Dictionary<int, List<int>> _clearStoryLargeTalkDic = new Dictionary<int, List<int>>();
    static Dictionary<int, List<int>> _clearStorySmallTalkDic = new Dictionary<int, List<int>>();

    //마지막 플레이 챕터
    static int _lastPlayChapterIndex = 0;

    //최초 올클리어한 챕터
    static int _allClearChapterIndex = 0;
}
