/*
 * Static cache that loads the spin-off battle and chapter XML on first use and answers lookups on
 * them. Every public getter calls LoadXML first, and ReGameInit drops both caches so the next call
 * reloads them. The battle list is loaded before the chapter list because chapter setup fetches
 * each chapter's battles from the battle cache.
 */
using System.Collections.Generic;
/*
캠페인 시즌 전용 XML 에서 UniqueID별 정보를 건내줄 함수 모음집
*/
public static class CampaignSpinoffModeData
{
    public static readonly int _stageMaxCount = 10;
    private static CampaignSpinoffChapterBasicList _campaignSpinoffChapterBasicList;
    private static CampaignSpinoffBattleBasicList _campaignSpinoffBattleBasicList;

    public static void ReGameInit()
    {
        _campaignSpinoffChapterBasicList = null;
        _campaignSpinoffBattleBasicList = null;
    }

    private static void LoadXML()
    {
        if (_campaignSpinoffBattleBasicList == null)
        {
            _campaignSpinoffBattleBasicList = XmlManager.LoadXML("CampaignSpinoffBattleBasicList", typeof(CampaignSpinoffBattleBasicList)) as CampaignSpinoffBattleBasicList;
        }

        if (_campaignSpinoffChapterBasicList == null)
        {
            _campaignSpinoffChapterBasicList = XmlManager.LoadXML("CampaignSpinoffChapterBasicList", typeof(CampaignSpinoffChapterBasicList)) as CampaignSpinoffChapterBasicList;
            // The field is assigned before SetItemList runs, so the nested LoadXML reached through
            // each chapter's battle lookup finds both caches filled and loads nothing again.
            _campaignSpinoffChapterBasicList.SetItemList();
        }
    }

    public static CampaignSpinoffChapterBasicList GetCampaignSpinoffChapterBasicList()
    {
        LoadXML();

        return _campaignSpinoffChapterBasicList;
    }

    public static CampaignSpinoffChapterBasic GetChapterBasicbyIndex(int _index)
    {
        LoadXML();

        // Returns the first chapter whose index matches, or null if there is none.
        for (int i = 0; i < _campaignSpinoffChapterBasicList._itemList.Count; ++i)
        {
            if (_campaignSpinoffChapterBasicList._itemList[i]._index == _index)
            {
                return _campaignSpinoffChapterBasicList._itemList[i];
            }
        }

        return null;
    }

    public static List<CampaignSpinoffChapterBasic> GetChapterBasicList()
    {
        LoadXML();

        return _campaignSpinoffChapterBasicList._itemList;
    }

    public static List<CampaignSpinoffBattleBasic> GetBattleBasicListByTypeAndIndex(int _chapterIndex, int _start, int _last)
    {
        LoadXML();

        List<CampaignSpinoffBattleBasic> _basicList = new List<CampaignSpinoffBattleBasic>();

        var _xmlData = _campaignSpinoffBattleBasicList;
        if (_xmlData == null)
        {
            UnityEngine.Debug.LogWarning("GetBattleBasicByTypeAndIndex null CampaignSpinoffBattleBasicXML");
            return null;
        }
        // Stage numbers follow match order in the list, not the index values. With _start 101 and
        // _last 103 and items 101, 102, 103 listed in that order, they get stage numbers 1, 2, 3.
        int _stageNumber = 1;
        for (int i = 0; i < _xmlData._itemList.Count; ++i)
        {
            if (_xmlData._itemList[i]._index >= _start && _xmlData._itemList[i]._index <= _last)
            {
                // Writes the chapter index and stage number onto the cached battle objects
                // themselves, so a battle whose index falls in two chapters' ranges keeps the
                // values from the chapter processed last.
                _campaignSpinoffBattleBasicList._itemList[i]._chapterIndex = _chapterIndex;
                _campaignSpinoffBattleBasicList._itemList[i]._stageNumber = _stageNumber++;

                _basicList.Add(_campaignSpinoffBattleBasicList._itemList[i]);
            }
        }

        // Returns null rather than an empty list when nothing falls in the range, so callers must
        // test for null.
        if (_basicList.Count > 0)
        {
            return _basicList;
        }
        UnityEngine.Debug.LogWarning("GetBattleBasicByTypeAndIndex return null XML " + "_start = " + _start + " " + "_last = " + _last);
        return null;
    }

    public static CampaignSpinoffBattleBasic GetCampaignBattleBasicByIndex(int _index)
    {
        LoadXML();

        for (int i = 0; i < _campaignSpinoffBattleBasicList._itemList.Count; ++i)
        {
            if (_campaignSpinoffBattleBasicList._itemList[i]._index == _index)
            {
                return _campaignSpinoffBattleBasicList._itemList[i];
            }
        }

        return null;
    }

    public static string GetLobbyMapPath()
    {
        LoadXML();
        return _campaignSpinoffChapterBasicList._lobbyMapPath;
    }

    public static string GetSpinoffTypeText(int _type)
    {
        LoadXML();
        // Any type other than normal or limited gives an empty string.
        switch ((CampaignSpinoffType)_type)
        {
            case CampaignSpinoffType.CSOT_NORMAL:
                return _campaignSpinoffChapterBasicList.GetSeasonTitleText();
            case CampaignSpinoffType.CSOT_LIMITED:
                return _campaignSpinoffChapterBasicList.GetSeasonLimitedTitleText();
        }

        return string.Empty;
    }
}
