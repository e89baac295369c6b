/*
 * Root object of the spin-off chapter XML. It holds season-wide settings with built-in defaults,
 * the chapter list, and season texts that are resolved on first use. After deserialization
 * SetItemList must run once so each chapter gets its battles, name and stage count. The season
 * text getters fetch localized text on first use and cache it in the string fields. The star-based
 * getters choose win or lose art for a battle result.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

/*
캠페인 챕터 목록
*/
public class CampaignSpinoffChapterBasicList
{
    public int _modeOpen = 1;
    public string _lobbyMapPath = "CampaignGUI1*bg_territory3";
    public int _campaignStageLimit = 100;   // 캠페인 모드는 기본 100을 넘지않는다.
    public string _battleResultWinIllust = "result_illust_char_elin3";
    public string _battleResultLoseIllust = "result_illust_char_elin_lose";
    public string _battleResultWinCharPath = "ResultGUI1*Resultchar1";
    public string _battleResultLoseCharPath = "ResultGUI1*Resultchar2";
    public int _checkSeasonType;
    public string _campaignBigEnterBannerPath;
    public int _seasonLocalTextCode;
    public int _seasonTitleLocalTextCode;
    public int _seasonLimitedTitleLocalTextCode;

    /// <summary>
    /// XmlElement with Type makes each chapter a repeated element directly under the root rather
    /// than an entry inside a wrapper element.
    /// </summary>
    [XmlElement(Type = typeof(CampaignSpinoffChapterBasic))]
    public List<CampaignSpinoffChapterBasic> _itemList;

    public string _seasonLocalText = string.Empty;

    public string _seasonTitleLocalText = string.Empty;

    public string _seasonLimitedTitleLocalText = string.Empty;

    public void SetItemList()
    {
        for (int i = 0; i < _itemList.Count; ++i)
        {
            _itemList[i].SetBattleList();
            _itemList[i].SetName();
            _itemList[i].SetCount();
        }
    }

    public string GetSeasonText()
    {
        // An empty string counts as not yet loaded, so a code whose localized text is empty is
        // looked up again on every call.
        if (string.IsNullOrEmpty(_seasonLocalText))
        {
            _seasonLocalText = LocalTextData.GetLocalText(_seasonLocalTextCode);
        }

        return _seasonLocalText;
    }

    public string GetSeasonTitleText()
    {
        if (string.IsNullOrEmpty(_seasonTitleLocalText))
        {
            _seasonTitleLocalText = LocalTextData.GetLocalText(_seasonTitleLocalTextCode);
        }

        return _seasonTitleLocalText;
    }

    public string GetSeasonLimitedTitleText()
    {
        if (string.IsNullOrEmpty(_seasonLimitedTitleLocalText))
        {
            _seasonLimitedTitleLocalText = LocalTextData.GetLocalText(_seasonLimitedTitleLocalTextCode);
        }

        return _seasonLimitedTitleLocalText;
    }

    public string GetBattleResultIllustByStar(int _star)
    {
        // Stars 1 to 3 count as a win and the no-star value as a loss. Any other value, such as an
        // out-of-range int, yields an empty string.
        switch ((StageClearStarValue)_star)
        {
            case StageClearStarValue.SCSV_STAR1:
            case StageClearStarValue.SCSV_STAR2:
            case StageClearStarValue.SCSV_STAR3:
                {
                    return _battleResultWinIllust;
                }

            case StageClearStarValue.SCSV_STAR_NONE:
                {
                    return _battleResultLoseIllust;
                }

            default:
                {
                    return string.Empty;
                }

        }
    }

    /// <summary>
    /// Same star mapping as GetBattleResultIllustByStar, but it returns the win or lose character
    /// path instead of the illustration.
    /// </summary>
    public string GetBattleResultCharPathByStar(int _star)
    {
        switch ((StageClearStarValue)_star)
        {
            case StageClearStarValue.SCSV_STAR1:
            case StageClearStarValue.SCSV_STAR2:
            case StageClearStarValue.SCSV_STAR3:
                {
                    return _battleResultWinCharPath;
                }

            case StageClearStarValue.SCSV_STAR_NONE:
                {
                    return _battleResultLoseCharPath;
                }

            default:
                {
                    return string.Empty;
                }

        }
    }
}
