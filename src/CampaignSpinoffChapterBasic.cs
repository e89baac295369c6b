/*
 * Holds one chapter row of the spin-off campaign XML, plus fields filled in after loading. The
 * chapter list calls SetBattleList, then SetName, then SetCount, because the stage count is read
 * from the battle list that SetBattleList assigns.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

/*
 캠페인 시즌 챕터 목록
*/
public class CampaignSpinoffChapterBasic
{
    public int _index;
    public int _type;
    public int _stageStart;
    public int _stageLast;
    public int _chapterNameCode;
    public string _objectThumImageBackground;
    public string _objectThumImage;
    public string _objectPosition;
    public int _levelLimit;
    public string _chapterClearCharPath;
    public string _chapterName;
    public string _campaignLimitedBigEnterBannerPath;
    public int _displayRegion;

    public List<CampaignSpinoffBattleBasic> _campaignModeBattleList; //배틀 목록
    [NonSerialized]
    public int _stageCount;

    public void SetBattleList()
    {
        _campaignModeBattleList = CampaignSpinoffModeData.GetBattleBasicListByTypeAndIndex(_index, _stageStart, _stageLast);
    }

    public void SetName()
    {
        _chapterName = StoryData.GetStroyDataListText(_chapterNameCode);
    }

    public void SetCount()
    {
        _stageCount = _campaignModeBattleList.Count;
    }

    public int GetLevelLimit()
    {
        return _levelLimit;
    }

    public bool IsPlayAble()
    {
        // A region of 0 makes the chapter playable in every region; any other value must equal the
        // region the app currently has selected.
        if (_displayRegion == 0)
        {
            return true;
        }

        if (_displayRegion == AppLocaleData.GetSelectRegion())
        {
            return true;
        }

        return false;
    }
}
