/*
 * Holds the content for one new-chapter popup: either a campaign chapter or a spinoff chapter,
 * plus a box type. The box type selects the localized message and decides how the chapter name and
 * number are built. Each constructor sets only one of _basic or _spinoffBasic. GetChapterName and
 * GetChapterNum choose which of the two to read purely from _boxTypeValue, so the type passed in
 * must suit the constructor used. NewChapterMessageBox reads these getters and _message when it is
 * shown.
 */
using UnityEngine;

public class NewChapterMessageBoxData 
{
    public CampaignModeChapterBasic _basic;
    public CampaignSpinoffChapterBasic _spinoffBasic;
    public NewChapterMessageBoxDataType _boxTypeValue;
    public string _message;

    public NewChapterMessageBoxData(CampaignModeChapterBasic _chapterBasic, NewChapterMessageBoxDataType _type)
    {
        _basic = _chapterBasic;
        _boxTypeValue = _type;

        // LEVEL2 and LEVEL3 share one text. SPINOFF_ALLCLEAR and any unlisted type leave _message
        // null.
        switch (_boxTypeValue)
        {
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL1:
                {
                    _message = LocalTextData.GetLocalText(1219);
                }
                break;
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL2:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL3:
                {
                    _message = LocalTextData.GetLocalText(2717);
                }
                break;
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_NEW_SEASON:
                {
                    _message = LocalTextData.GetLocalText(6896);
                }
                break;
            
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_SPINOFF_ALLCLEAR:
                break;
        }
    }

    public NewChapterMessageBoxData(CampaignSpinoffChapterBasic _chapterBasic, NewChapterMessageBoxDataType _type)
    {
        _spinoffBasic = _chapterBasic;
        _boxTypeValue = _type;

        // Every listed type gets the same text here, so in this constructor the type only affects
        // how the getters read the data.
        switch (_boxTypeValue)
        {
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL1:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL2:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL3:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_NEW_SEASON:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_SPINOFF_ALLCLEAR:
                {
                    _message = LocalTextData.GetLocalText(6917);                    
                }
                break;
        }
    }

    public string GetChapterName()
    {
        // Campaign types read _basic and SPINOFF_ALLCLEAR reads _spinoffBasic. The type therefore
        // has to come with the matching chapter object, because the other field stays null.
        switch (_boxTypeValue)
        {
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL1:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL2:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL3:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_NEW_SEASON:
                return _basic._chapterName;
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_SPINOFF_ALLCLEAR:
                return _spinoffBasic._chapterName;
        }
        // Any type not listed above yields an empty name.
        return string.Empty;
    }

    public string GetChapterNum()
    {
        switch (_boxTypeValue)
        {
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL1:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL2:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_LEVEL3:
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_NEW_SEASON:
                {
                    // Joins the season text and the localized text with a space, then appends the
                    // chapter index with no separator. For example, index 3 ends the result with
                    // "3" directly after text 1190.
                    return string.Format("{0} {1}{2}",
                        CampaignModeData.Data( _basic._seasonType).GetSeasonLocalText(),
                        LocalTextData.GetLocalText( 1190),
                        _basic._index.ToString());
                }                
            case NewChapterMessageBoxDataType.NCMBDT_CAMPAIGN_SPINOFF_ALLCLEAR:
                // For the spinoff case, joins the season text of the spinoff chapter list and the
                // text for the chapter's spinoff type with one space.
                return string.Format("{0} {1}", CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList().GetSeasonText(),  CampaignSpinoffModeData.GetSpinoffTypeText(_spinoffBasic._type));
        }
        return string.Empty;
    }
}
